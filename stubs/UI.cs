// Stand-in for Unity's UI (UnityEngine.UI): the text, image and button components the game's
// scripts use. Written from the scripts' calls; not Unity's code.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        private string value = string.Empty;

        /// <summary>Null is kept as empty text.</summary>
        public string text
        {
            get { return value; }
            set { this.value = value ?? string.Empty; }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        /// <summary>What a press does, as the scene wires it.</summary>
        public Action onClick;
    }
}
