/*
 * Base class offering a Default hook that does nothing until overridden.
 */
using UnityEngine;

public class ZMonoBehaviour : MonoBehaviour {
	public virtual void Default(){}
}
