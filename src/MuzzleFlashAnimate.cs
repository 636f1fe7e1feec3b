/*
 * Holds a Renderer reference that is set from outside; there is no behaviour of its own.
 */
using UnityEngine;

public class MuzzleFlashAnimate : MonoBehaviour
{
	public Renderer fireRender;
}
