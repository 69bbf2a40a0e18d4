using System.Collections;
using UnityEngine;

/// <summary>
/// Tints every material under its object through one additive shader colour (_AddColor or
/// _AddColor2). SetColor holds a colour until changed (black is no tint); Activate flashes the
/// flash colour (white unless UseCustomColor set another) for the duration given to Initialize,
/// then goes back to the held colour.
/// </summary>
public class SetShaderColorProperty : MonoBehaviour
{
	public enum ShaderPropertyType
	{
		AddColor,
		AddColor2
	}

	private float m_fDuration = 0.1f;
	private string m_propertyName = "_AddColor";
	private Color m_color = Color.black;
	private Color m_flashColor = Color.white;

	public Color color { get { return m_color; } }

	public void Initialize(float i_fDuration, ShaderPropertyType i_type)
	{
		m_fDuration = i_fDuration;
		m_propertyName = "_" + i_type.ToString();
		Apply(m_color);
	}

	public void SetColor(Color i_color)
	{
		m_color = i_color;
		Apply(m_color);
	}

	public void UseCustomColor(Color i_color)
	{
		m_flashColor = i_color;
	}

	public void Activate()
	{
		StopAllCoroutines();
		StartCoroutine(Coroutine_Flash());
	}

	private IEnumerator Coroutine_Flash()
	{
		Apply(m_flashColor);
		yield return new WaitForSeconds(m_fDuration);
		Apply(m_color);
	}

	private void Apply(Color i_color)
	{
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
		{
			foreach (Material material in renderer.materials)
			{
				if (material != null)
					material.SetColor(m_propertyName, i_color);
			}
		}
	}
}
