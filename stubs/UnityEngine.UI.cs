// Stand-in for Unity's UI types that the game's scripts use: they keep the values the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour {
		public string text = "";
	}

	public class RawImage : Behaviour {
		public Texture texture;
	}

	public class Scrollbar : Behaviour {
		float _size;
		// Kept within 0..1, as Unity does.
		public float size {
			get { return _size; }
			set { _size = Mathf.Clamp01(value); }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Only here so that the namespace exists; no script calls into it.
	public static class SceneManager {
	}
}
