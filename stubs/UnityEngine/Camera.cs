// Stand-in for Unity's orthographic Camera, SpriteRenderer and 2D circle colliders. Nothing is
// drawn: the host prints what a camera would show.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1600;
        public int pixelHeight = 900;

        /// The enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                GameObject cameraObject = GameObject.FindWithTag("MainCamera");
                return cameraObject == null ? null : cameraObject.GetComponent<Camera>();
            }
        }

        private float halfWidth
        {
            get { return orthographicSize * pixelWidth / pixelHeight; }
        }

        /// Pixels to world units; z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / pixelWidth * 2 - 1) * halfWidth,
                centre.y + (position.y / pixelHeight * 2 - 1) * orthographicSize, centre.z + position.z);
        }

        /// World units to the screen's share: 0 to 1 across and up, z the distance from the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x / halfWidth / 2 + 0.5f, offset.y / orthographicSize / 2 + 0.5f, offset.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Collider2D : Behaviour
    {
    }

    /// Its radius grows with the larger of the object's x and y scale.
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal bool Touches(CircleCollider2D other)
        {
            return Vector3.Distance(transform.position, other.transform.position) <= WorldRadius() + other.WorldRadius();
        }

        private float WorldRadius()
        {
            Vector3 scale = transform.localScale;
            return radius * System.Math.Max(System.Math.Abs(scale.x), System.Math.Abs(scale.y));
        }
    }
}
