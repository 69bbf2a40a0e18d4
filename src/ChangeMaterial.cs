using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives a GameObject's renderers, and optionally its children's, a fresh copy of changeMaterial
/// wherever the renderer's current shader name matches a shader in srcShaderList, carrying the old
/// main texture across. Start applies this to its own object only when isSelf is set; other code
/// can call ChangeMat directly.
/// </summary>
public class ChangeMaterial : MonoBehaviour {

	public bool					isSelf			= false;
	public bool					isIncludeChildren = false;
	public List<Shader>			srcShaderList;
	public Material				changeMaterial;

	// Use this for initialization
	void Start () {
		if ( isSelf == false ) {
			return;
		}
		
		ChangeMat( this.gameObject );
	}

	public void ChangeMat( GameObject obj ) {
		if ( obj == null ) {
			return;
		}
		
		if ( changeMaterial == null ) {
			Debug.LogWarning( "ChangeMat - changeMaterial is null!!" );
			return;
		}
		
		Renderer[]			renderList	= new Renderer[ 0 ];
		if ( isIncludeChildren ) {
			renderList			= obj.GetComponentsInChildren<Renderer>();
		}
		else {
			renderList			= new Renderer[ 1 ];
			// Without children, only the object's own Renderer is checked. If it has none, the
			// array holds a null entry, which the loop skips.
			renderList[ 0 ] 	= obj.GetComponent<Renderer>();
		}

		foreach( Renderer render in renderList ) {
			if ( render == null || render.material == null ) {
				continue;
			}
			

			foreach( Shader mat in srcShaderList ) {
				if ( mat == null ) {
					continue;
				}
				
				if ( render.material.shader.name == mat.name ) {
					// Each match gets its own instance, so renderers never share the replacement
					// material.
					Material newMaterial		= Instantiate( changeMaterial ) as Material;
					newMaterial.mainTexture		= render.material.mainTexture;
					render.material				= newMaterial;
				}
			}
		}
	}
}
