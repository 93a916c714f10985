/*
 * Pushes one color to the SpriteRenderer on this object and on its children, both when ParentColor
 * is set and on every Update, which with ExecuteInEditMode also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AnimationProperty : MonoBehaviour {

	// field

	[SerializeField]
	private Color parentColor = new Color(1, 1, 1, 1);

	// property
	public Color ParentColor {
		get {return parentColor;}
		set {
			parentColor = value;
			
			setColor();
		}
	}
	
	void Update () {
		
		setColor();

	}

	// private method
	private void setColor(){
		
		// 自分に SpriteRenderer が付いている場合は、色を設定
		SpriteRenderer renderer = this.gameObject.GetComponent<SpriteRenderer>();
		if (renderer) {
			renderer.color = parentColor;
		}

		// 子に SpriteRenderer が付いている場合，色を設定
		SpriteRenderer[] renderers = this.gameObject.GetComponentsInChildren<SpriteRenderer>();
		
		// GetComponentsInChildren also returns this object's own renderer, so it is colored a
		// second time here; inactive children are skipped.
		for (var i = 0; i < renderers.Length; i++){
			renderers[i].color = parentColor;
		}
		
	}

}
