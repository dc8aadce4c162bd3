// Stand-in for the engine's navigation agent: no mesh and no obstacles, it walks its object in a
// straight line toward the destination at its speed, one step a frame while enabled.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        bool hasPath;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
        }

        void Update()
        {
            if (!hasPath)
            {
                return;
            }
            Vector3 toGo = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toGo.magnitude <= step
                ? destination
                : transform.position + toGo * (step / toGo.magnitude);
        }
    }
}
