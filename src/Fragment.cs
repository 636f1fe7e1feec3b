using UnityEngine;

public class Fragment : MonoBehaviour
{
	private void OnEnable()
	{
		base.Invoke("DestroyThis", 3f);
	}

	private void DestroyThis()
	{
		ObjectBuffer.DestroyBufferObject(base.gameObject);
	}
}
