/*
 * Serves as either the undo or the redo button. Start stores this object in E_StatusManager's
 * _Undo or _Redo field, hangs a language-specific label from Resources beneath it and greys it
 * out. _ChangeColor later switches it and its children between grey and white. A click runs
 * _doUndo only on the undo button, only while it is white and no popup is shown.
 */
using UnityEngine;

public class EditorUndoRedo : MonoBehaviour
{
	public bool	_isUndo;				//undo ボタンはtrueに、redoボタンはfalseを入れてくだされ

	private Color _cantTap = new Color(0.4f,0.4f,0.4f,1);
	private Color _canTap = new Color(1,1,1,1);

	private GameObject _EditorScript;
	private E_StatusManager _ESM;

	void Start ()
	{
		_EditorScript = GameObject.Find("EditorScript");

		if(_EditorScript != null)
		{
			_ESM = _EditorScript.GetComponent<E_StatusManager>();
		}
		
		//エラーチェック
		if(_ESM == null)
		{
			Debug.Log("ERROR!!");
			Destroy(gameObject);
		}

		//どっちのスクリプトを使うかによって、代入する先を変える
		if(_isUndo)
		{
			_ESM._Undo = gameObject;
		}
		else
		{
			_ESM._Redo = gameObject;
		}


		//Undoのボタンをつける
		string FullPath = "Editor/Menu/Left/LeftMenuUndo" + PlayerPrefs.GetInt("Setting_Language");
		//ロード
		Transform Undo = Resources.Load( FullPath, typeof(Transform) ) as Transform;
		
		//インスタンス化
		Transform saveObject =  Instantiate(Undo) as Transform;
		saveObject.parent = transform;
		saveObject.transform.localPosition = new Vector3(-0.04f,-0.22f,0);


		//大きさは英語なら
		if(PlayerPrefs.GetInt("Setting_Language") == 0)
		{
			saveObject.localScale = Vector3.one * 0.22f;
		}
		else{
			//日本語なら
			if(PlayerPrefs.GetInt("Setting_Language") == 1)
			{
				saveObject.localScale = Vector3.one * 0.32f;
			}
			else{
				saveObject.localScale = Vector3.zero;
			}
		}

		_ChangeColor(-1);
	}

	//色を変化
	public void _ChangeColor(int num)
	{
		//0未満の時は操作できない色へ
		if(num < 0)
		{
			renderer.material.color = _cantTap;
				
			//TextMeshも同じラインに
			foreach(Transform child in transform)
			{
				if(child.renderer != null)
				{
					child.renderer.material.color = _cantTap;
				}
			}
		}

		//0以上ならば操作できる状況へ
		else{
			renderer.material.color = _canTap;
				
			//TextMeshも同じラインに
			foreach(Transform child in transform)
			{
				if(child.renderer != null)
				{
					child.renderer.material.color = _canTap;
				}
			}
		}

	}

	void OnMouseUpAsButton()
	{
		//操作できる色 かつ ポップアップ表示中ではない かつ undo関数の場合 実行
		if(renderer.material.color.b == 1 && !_ESM._DisplayPopUp && _isUndo)
		{
			_ESM._PlaySE(2);

			//なんか1フレーム遅れる不具合が起きているので直接呼び出し
			_ESM._doUndo();
		}
	}
}
