// Stand-in for Unity's UnityEngine.U2D (SpriteAtlas) and the URP 2D pixel-perfect camera: sprites are kept by name (not Unity's code).
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly List<Sprite> sprites = new List<Sprite>();
        public string tag { get; set; } = "";
        public bool isVariant { get { return false; } }
        public int spriteCount { get { return sprites.Count; } }
        public void __Add(Sprite s) { if (s != null) sprites.Add(s); }
        public bool CanBindTo(Sprite sprite) { return sprite != null && sprites.Exists(s => s == sprite); }
        public Sprite GetSprite(string name)
        {
            var s = sprites.Find(x => x != null && x.name == name);
            if (s == null) return null;
            return Object.Instantiate(s);
        }
        public int GetSprites(Sprite[] result) { int n = System.Math.Min(result.Length, sprites.Count); for (int i = 0; i < n; i++) result[i] = Object.Instantiate(sprites[i]); return n; }
        public int GetSprites(Sprite[] result, string name) { int n = 0; foreach (var s in sprites) if (n < result.Length && s.name == name) result[n++] = Object.Instantiate(s); return n; }
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class PixelPerfectCamera : Behaviour
    {
        public int assetsPPU { get; set; } = 100;
        public int refResolutionX { get; set; } = 320;
        public int refResolutionY { get; set; } = 180;
        public bool upscaleRT { get; set; }
        public bool pixelSnapping { get; set; }
        public bool cropFrameX { get; set; }
        public bool cropFrameY { get; set; }
        public bool stretchFill { get; set; }
        public int pixelRatio { get { return 1; } }
        public Vector3 RoundToPixel(Vector3 position) { float u = 1f / assetsPPU; return new Vector3(Mathf.Round(position.x / u) * u, Mathf.Round(position.y / u) * u, position.z); }
        public float CorrectCinemachineOrthoSize(float targetOrthoSize) { return targetOrthoSize; }
    }
}
