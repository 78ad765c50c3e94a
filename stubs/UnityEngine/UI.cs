// Stand-in of Unity's UI (UnityEngine.UI), written for Run Deer Run: not Unity itself.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get => shown;
            set { if (shown != value) Engine.Show(name + ": " + value); shown = value; }
        }
    }

    public class Button : Component
    {
        bool open = true;

        public bool interactable
        {
            get => open;
            set { if (open != value) Engine.Show(name + (value ? " unlocked" : " locked")); open = value; }
        }
    }
}
