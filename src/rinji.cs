/*
 * On a click released over the object, plays sound effect 2 through PlaySE, then loads
 * EditorSelect when _isinEditor is set, otherwise Title.
 */
using UnityEngine;

public class rinji : MonoBehaviour
{
	GameObject _SE;
	
	public bool _isinEditor, _isinEditorSelect;
    
    void OnMouseUpAsButton()
    {
		// The SE lookup is kept after it first succeeds.
		if(_SE == null)
		{
			_SE = GameObject.Find("SE");
		}
		
		if(_SE != null)
		{
			_SE.GetComponent<PlaySE>().Play_SE(2);
		}
		
		if(_isinEditor == true)
		{
			// With a FadeManager present, loading goes through its fade and is skipped while one
			// runs; without it the scene loads directly.
			if(GameObject.Find("FadeManager") != null)
			{
				if(GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading == false)
				{
					SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("EditorSelect",0.1f);
				}
			}
			else
			{
				Application.LoadLevel("EditorSelect");
			}
		}
		else
		{
			if(GameObject.Find("FadeManager") != null)
			{
				if(GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading == false)
				{
					SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title",0.1f);
				}
			}
			else
			{
				Application.LoadLevel("Title");
			}
		}
    }
}
