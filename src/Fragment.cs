/*
 * Hands its GameObject to ObjectBuffer.DestroyBufferObject three seconds after every enable.
 */
using UnityEngine;

public class Fragment : MonoBehaviour
{
	private void OnEnable()
	{
		Invoke("DestroyThis", 3f);
	}

	private void DestroyThis()
	{
		ObjectBuffer.DestroyBufferObject(gameObject);
	}
}
