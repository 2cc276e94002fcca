// Stand-in for Unity's UI package (UnityEngine.UI Text, Image, Dropdown) and the UnityEvent that
// a Dropdown fires. Nothing is drawn: the host prints the texts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var listener in listeners.ToList())
            {
                listener(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Dropdown : MonoBehaviour
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        int current;
        public DropdownEvent onValueChanged = new DropdownEvent();

        // Setting a different value fires onValueChanged; the same value does not.
        public int value
        {
            get { return current; }
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
