// Stand-in for the Unity engine: Camera with a plain orthographic mapping between world and
// viewport points (the view is 2 * orthographicSize high and aspect times that wide, centred on
// the camera), and Animator with its playback speed.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float halfWidth = orthographicSize * aspect;
            return new Vector3((p.x - c.x + halfWidth) / (2f * halfWidth), (p.y - c.y + orthographicSize) / (2f * orthographicSize), p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float halfWidth = orthographicSize * aspect;
            return new Vector3(c.x - halfWidth + p.x * 2f * halfWidth, c.y - orthographicSize + p.y * 2f * orthographicSize, c.z + p.z);
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
    }
}
