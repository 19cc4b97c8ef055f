// Stand-in for Unity's UnityEngine.U2D (SpriteAtlas) and the URP 2D pixel-perfect camera: sprites are kept by name (not Unity's code).
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly List<Sprite> sprites = new List<Sprite>();
        public string tag { get; set; } = "";
        public void __Add(Sprite s) { if (s != null) sprites.Add(s); }
        public Sprite GetSprite(string name)
        {
            var s = sprites.Find(x => x != null && x.name == name);
            if (s == null) return null;
            return Object.Instantiate(s);
        }
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class PixelPerfectCamera : Behaviour
    {
    }
}
