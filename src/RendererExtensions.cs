using UnityEngine;

public static class RendererExtensions {

/// Returns true if Renderer's Bounds are visible from Camera.

public static bool IsVisibleFrom(this Renderer renderer, Camera camera) {
    // True when the renderer's bounds box meets the camera frustum, even when something else
    // blocks the view.
    Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
            return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
}
}
