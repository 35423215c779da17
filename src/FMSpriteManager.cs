using UnityEngine;

public enum SheetType {
	GENERIC,
	USER_FLAGS,
	ENEMY_FLAGS
}

/// <summary>
/// Persistent holder of the sprite sheets that the scene gives it: generic icons, the player's
/// emblems and the rivals' flags.
/// </summary>
public class FMSpriteManager : MonoBehaviour {
	public static FMSpriteManager instance;

	[SerializeField]
	Sprite[] generic;
	[SerializeField]
	Sprite[] userFlags;
	[SerializeField]
	Sprite[] enemyFlags;

	//
	void Awake(){
		makeInstance ();
	}

	//
	void makeInstance(){
		if (instance != null) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	// The sprite of that name from the sheet, or null when the sheet has none.
	public Sprite getSprite(SheetType type, string spriteName){
		Sprite[] sheet = type == SheetType.GENERIC ? generic : type == SheetType.USER_FLAGS ? userFlags : enemyFlags;
		foreach (Sprite sprite in sheet) {
			if (sprite.name == spriteName) {
				return sprite;
			}
		}
		return null;
	}
}
