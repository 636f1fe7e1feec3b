/*
 * Shows a random tile of a three-by-three texture grid, fades it out, then passes the object to
 * ObjectBuffer. Start picks the tile once, while OnEnable restarts the fade on each enable.
 */
using UnityEngine;

public class TexAnima : MonoBehaviour 
{
	private int _currentIndex;
	float alpha = 0;
	
	void Start () 
	{
		_currentIndex = Random.Range(0,9);
		Vector2 scale = new Vector2(0.33f,0.33f);
		int column=_currentIndex%3;
		int row = _currentIndex/3;
		// V flips row order; index 5 gives offset (0.66, 0.34).
		Vector2 offset = new Vector2(column*scale.x,1-scale.y-row*scale.y);
		renderer.material.SetTextureOffset("_MainTex",offset);
		renderer.material.SetTextureScale("_MainTex",scale);
		
	}
	
	void OnEnable()
	{
		alpha = 1;
	}
	
	void Update () 
	{
		  // Fading from 1 at 0.1 per second takes about ten seconds.
		  alpha -= Time.deltaTime*0.1f;
		  if(alpha<=0)
		  {  
			  alpha=0;
			  DestroyThis();
		  }
		  renderer.material.color = new Color(1,1,1,alpha);
	}
	
	void DestroyThis()
	{
		ObjectBuffer.DestroyBufferObject(this.gameObject);
	}

}
