/*
 * Swaps the materials of the listed mesh and skinned renderers to show a brief hit flash. index
 * selects a pair, materialNormal[index] and materialHit[index], so both arrays need an entry for
 * every color index passed to ChangeColor. Flash starts FlashChange, which shows the hit material
 * for 0.1 seconds and then restores the normal one for the current index.
 */
using System.Collections;
using UnityEngine;

public class MaterialFlash : MonoBehaviour
{
	public MeshRenderer[] myRender;

	public SkinnedMeshRenderer[] skinRender;

	public Material[] materialNormal;

	public Material[] materialHit;

	private int index;

	/// <summary>
	/// True while FlashChange runs, so Flash calls during that window are ignored rather than
	/// restarting it.
	/// </summary>
	private bool _isFlash;

	private void OnEnable()
	{
		// Reset here so that a flash cut off by deactivating the object cannot leave the flag
		// stuck; the renderers also go back to color 0.
		this._isFlash = false;
		this.index = 0;
		for (int i = 0; i < this.skinRender.Length; i++)
		{
			this.skinRender[i].material = this.materialNormal[this.index];
		}
		for (int j = 0; j < this.myRender.Length; j++)
		{
			this.myRender[j].material = this.materialNormal[this.index];
		}
	}

	public void ChangeColor(int colorIndex)
	{
		this.index = colorIndex;
		for (int i = 0; i < this.skinRender.Length; i++)
		{
			this.skinRender[i].material = this.materialNormal[this.index];
		}
		for (int j = 0; j < this.myRender.Length; j++)
		{
			this.myRender[j].material = this.materialNormal[this.index];
		}
	}

	public void Flash()
	{
		if (!this._isFlash)
		{
			this._isFlash = true;
			StartCoroutine("FlashChange");
		}
	}

	private IEnumerator FlashChange()
	{
		for (int i = 0; i < this.skinRender.Length; i++)
		{
			this.skinRender[i].material = this.materialHit[this.index];
		}
		for (int j = 0; j < this.myRender.Length; j++)
		{
			this.myRender[j].material = this.materialHit[this.index];
		}
		yield return new WaitForSeconds(0.1f);
		for (int k = 0; k < this.skinRender.Length; k++)
		{
			this.skinRender[k].material = this.materialNormal[this.index];
		}
		for (int l = 0; l < this.myRender.Length; l++)
		{
			this.myRender[l].material = this.materialNormal[this.index];
		}
		this._isFlash = false;
	}
}
