using UnityEngine;

public static class RendererExtensions3
{
	public static bool IsVisibleFrom3(this Renderer renderer, Camera camera)
	{
		var planes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
}
