/*
 * On start, puts one of four textures on the character's skinned mesh by checking PlayerPrefs and
 * using the first character type whose stored state is the Selected state name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectJanOrMurd : MonoBehaviour 
{
    public SkinnedMeshRenderer skinnedMeshRenderer;
	public Texture JanBlue;
	public Texture JanGreen;
	public Texture MurdBlue;
	public Texture MurdRed;
	string selectedState;
	
	void Start () 
    { 
		// Appending an enum to a string gives its name, "Selected", the same form used for the
		// keys and stored values.
		selectedState=""+Constants.CharTypeState.Selected;
		
			 // JanBlue defaults to Selected when its key is missing, so it wins with nothing
			 // saved, while the others default to Buy; if none match, the texture is left
			 // unchanged.
			 if(selectedState == PlayerPrefs.GetString(""+Constants.CharacterType.JanBlue, ""+Constants.CharTypeState.Selected))
			 {
				 skinnedMeshRenderer.material.mainTexture=JanBlue;
			 }
			 else if(selectedState == PlayerPrefs.GetString(""+Constants.CharacterType.JanGreen, ""+Constants.CharTypeState.Buy))
			 {
				 skinnedMeshRenderer.material.mainTexture=JanGreen;
			 }
			 else if(selectedState == PlayerPrefs.GetString(""+Constants.CharacterType.MurdBlue, ""+Constants.CharTypeState.Buy))
			 {
				 skinnedMeshRenderer.material.mainTexture=MurdBlue;
			 }
			 else if(selectedState == PlayerPrefs.GetString(""+Constants.CharacterType.MurdRed, ""+Constants.CharTypeState.Buy))
			 {
				 skinnedMeshRenderer.material.mainTexture=MurdRed;
			 }
		
	}
}
