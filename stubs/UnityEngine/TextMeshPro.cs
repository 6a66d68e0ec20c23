// Stand-in for TextMeshPro and Unity's UI, not Unity: the texts stand for the screen.
using System;

namespace UnityEngine.UI
{
    public class Text
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        string shown = "";

        // The screen: says each new text with its object's name.
        public string text
        {
            get => shown;
            set
            {
                if (value != shown)
                {
                    Console.WriteLine(name + ": " + value);
                }
                shown = value;
            }
        }
    }

    public class TMP_Dropdown : UnityEngine.Component
    {
        /// <summary>
        /// No change event fires here, unlike TextMeshPro.
        /// </summary>
        public int value;
    }

    public class TMP_InputField : UnityEngine.Component
    {
        public string text = "";
    }
}
