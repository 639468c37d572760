using UnityEngine;

public class MenuCreditsView : MonoBehaviour
{
	public SpriteText textCopyright;
	public PackedSprite imageFENVIBEXLogo;
	
	void Start() {
		// {0} receives GlobalGameInfo.VersionString.
		string origText = "Elder Sign: Omens {0}\n" + 
			              "© 2011 Bluecrest Media Ltd.\n" +
						  "All Rights Reserved\n" +
						  "www.bluecrest-media.example";

		string newText = string.Format(origText, GlobalGameInfo.VersionString);
		textCopyright.Text = newText;
	}
	
	
	/// <summary>
	/// The logo is hidden while the credits show and shown again when they close.
	/// </summary>
	public void Show() {
		gameObject.SetActive(true);
		imageFENVIBEXLogo.Hide(true);
	}
	
	public void Hide() {
		gameObject.SetActive(false);
		imageFENVIBEXLogo.Hide(false);
	}
}
