// Plain stand-in for Unity's components and assets: only the members the game's scripts and the host use.
// Nothing is drawn or played: a sound is printed.
using System;
using System.Linq;

namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        /// <summary>The point lies in pixelInset.</summary>
        public bool HitTest(Vector3 p) =>
            p.x >= pixelInset.x && p.x < pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y < pixelInset.y + pixelInset.height;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera of an active object tagged "MainCamera".</summary>
        public static Camera main => Player.scene.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>The camera looks straight at the screen.</summary>
        public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = point };
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center, size;
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
    }
}
