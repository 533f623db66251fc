/*
 * Draws editor gizmos for a path made of this object's descendants, in hierarchy order: a line
 * joins each point to the one before it, and a wire sphere marks every point after the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class Resetpoints : MonoBehaviour {

	private List<Transform> path;
	private Color rayColor = Color.white;

	void OnDrawGizmos()
	{

		Gizmos.color = rayColor;
		Transform[] pathTransforms = GetComponentsInChildren<Transform>();
		path = new List<Transform>();

		for (int i = 0; i < pathTransforms.Length; i++)
		{
			// GetComponentsInChildren includes this object itself, so it is skipped here.
			if (pathTransforms[i] != transform)
			{
				path.Add(pathTransforms[i]);
			}
		}
		for (int i = 0; i < path.Count; i++)
		{
			Vector3 position = path[i].position;
		
			if (i > 0)
			{
				Vector3 previous = path[i - 1].position;
				Gizmos.DrawLine(previous, position);
				Gizmos.DrawWireSphere(position, 0.6f);
			}
		}
	}
}
