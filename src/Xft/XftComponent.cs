using UnityEngine;
using System;

namespace Xft
{
    /// <summary>
    /// 方向类型.
    /// </summary>	
    public enum DIRECTION_TYPE
    {
        /// <summary>
        /// Unity saves enum fields as their integer values, so reordering these members or
        /// inserting one in the middle changes what existing effect assets mean. Add new members
        /// only at the end.
        /// </summary>
        Planar = 0,		//单方向			
        Cone = 1,		//锥形			
        Sphere = 2,		//圆球			
        Cylindrical = 3,//圆柱
    }
    /// <summary>
    /// 体积类型.
    /// </summary>	
    public enum COLLITION_TYPE
    {
        Sphere = 0,	  //球范围			
        CollisionLayer = 1     //Layer
    }
    /// <summary>
    /// 颜色变化类型
    /// </summary>
    public enum COLOR_CHANGE_TYPE
    {
        Constant = 0,	//固定色			
        Gradient = 1,	//渐变色			
        Random = 2,     //随机变化			
    }

    public enum COLOR_GRADUAL_TYPE
    {
        CLAMP = 0,		//钳制型			
        LOOP = 1,		//循环型			
        REVERSE = 2,	//反射性		
        CURVE = 3,
    }

    /// <summary>
    /// 发射器形状.
    /// </summary>	
    public enum EMITTYPE
    {
        POINT = 0,
        BOX = 1,
        SPHERE = 2,
        CIRCLE = 3,
        LINE = 4,
        Mesh = 5,
    }

    public enum EEmitWay
    {
        ByRate = 0,
        /// <summary>
        /// This member has no explicit value, so it takes 1, and ByCurve takes 2.
        /// </summary>
        ByDistance,
        ByCurve,
    }

    /// <summary>
    /// Mesh发射点单元。和顶点还是面片进行关联.
    /// </summary>
    public enum MESHEMIT_TYPE
    {
        ByVertex = 0,
        ByTriangle = 1,
    }

    /// <summary>
    /// 力场类型.
    /// </summary>
    public enum GAFTTYPE
    {
        Planar = 0,		//平面力场
        Spherical = 1,	//球形力场
    }

    /// <summary>
    /// 磁力类型.
    /// </summary>
    public enum MAGTYPE
    {
        Fixed = 0,		//恒定力场
        Curve = 1,		//曲线力场
    }

    /// <summary>
    /// 描绘UV类型
    /// </summary>
    public enum UVTYPE
    {
        None = 0,
        TextureSheetAnimation = 1,
        /// <summary>
        /// This member has no explicit value, so it follows TextureSheetAnimation and takes 2.
        /// </summary>
        Scroll
    }
    
    /// <summary>
    /// 描绘类型
    /// </summary>
    public enum RENDER_TYPE
    {
        Sprite = 0,
        RibbonTrail = 1,
        Cone = 2,
        CustomMesh = 3,
    }

    public enum RSTYPE
    {
        NONE = 0,
        SIMPLE ,
        CURVE ,
    }

    public enum STYPE
    {
        BILLBOARD = 0,
        BILLBOARD_SELF = 1,
        XZ,
    }

    public enum BOMBTYPE
    {
        Planar = 0,
        /// <summary>
        /// This member takes 1 implicitly, which keeps Cylindrical's explicit 2 in sequence.
        /// </summary>
        Spherical,
        Cylindrical = 2,
    }

    public enum STRETCH_TYPE
    {
        Vertical = 0,
        Horizontal,
    }

    /// <summary>
    /// 粒子相对父物体的开始坐标类型
    /// </summary>
    public enum ORIPOINT
    {
        CENTER = 0,
        /// <summary>
        /// Every member after CENTER takes the next integer, so LEFT_UP is 1 and RIGHT_CENTER is 8.
        /// </summary>
        LEFT_UP,
        LEFT_BOTTOM,
        RIGHT_BOTTOM,
        RIGHT_UP,
        BOTTOM_CENTER,
        TOP_CENTER,
        LEFT_CENTER,
        RIGHT_CENTER,
    }
    /// <summary>
    /// Rect封装类
    /// </summary>
    public struct EanFrame
    {
        /// <summary>
        /// These fields are ushort, so each one ranges from 0 to 65535 and cannot be negative. A
        /// default EanFrame has all four fields at zero.
        /// </summary>
        public ushort X;
        public ushort Y;      
        public ushort Width;
        public ushort Height;
    }
}
