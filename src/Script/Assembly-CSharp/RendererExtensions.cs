/*
 * Tests whether a renderer's world bounding box intersects the camera's six frustum planes.
 */
using UnityEngine;

// 当たり判定修正(Geometry)
// Rendererのカメラが映ってるかどうか判定するメソッドの拡張メソッド作りました。
public static class RendererExtensions
{
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		var planes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
}
