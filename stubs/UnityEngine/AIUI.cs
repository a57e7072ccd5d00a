// Stand-in for Unity's NavMeshAgent (straight moves, no navigation mesh), its UI Text, Image and
// Button, and the EventSystem that knows the selected button.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }

        // Called by the engine each frame: straight toward the destination at speed.
        internal void Move(float deltaTime)
        {
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static EventSystem currentField;
        GameObject selected;

        public static EventSystem current
        {
            get { return currentField ? currentField : currentField = new GameObject("EventSystem").AddComponent<EventSystem>(); }
            set { currentField = value; }
        }
        public GameObject currentSelectedGameObject { get { return selected; } }
        public void SetSelectedGameObject(GameObject selected) { this.selected = selected; }
    }
}
