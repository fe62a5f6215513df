// Stand-in for Unity's UI package (UnityEngine.UI, not here): the Image whose material the emote bubble sets.
namespace UnityEngine.UI {
	public class Image : Behaviour { public Material material; }
}
