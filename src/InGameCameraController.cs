/*
 * Saves the main camera's depth at init; RecoverDepth puts that value back.
 */
using UnityEngine;

public class InGameCameraController : ElementBehavior<InGame>
{
	private float _originDepth;

	protected override void OnInit()
	{
		_originDepth = Camera.main.depth;
	}

	public void RecoverDepth()
	{
		Camera.main.depth = _originDepth;
	}
}
