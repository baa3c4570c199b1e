// Stand-in for Unity's Renderer, Material, Light, AudioSource and RequireComponent, and the
// UI parts the game uses: UnityEngine.UI.Text and the pointer click of UnityEngine.EventSystems.
using System;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}
}
