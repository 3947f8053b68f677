/*
 * Shows the shop balance as text with a shadow. Start reads the stored money once. The super
 * attack button then deducts purchases straight from the money field, which OnGUI shows on its
 * next pass.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_money_s : MonoBehaviour
{
	public GUIStyle font;

	public GUIStyle font_shadow;

	public float money;

	public shop_money_s()
	{
	}

	public virtual void Start()
	{
		money = UnityBuiltins.parseFloat(PlayerPrefs.GetString("money"));
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// The shadow label is drawn first, 5 pixels right of the main text and 0.005 of the screen
		// height above it. For example, at height 800 the shadow's top is at 240 and the text's
		// top is at 244.
		GUI.Label(new Rect(10, Screen.height - Screen.height * 0.7f, Screen.width, Screen.height), RuntimeServices.op_Addition(money.ToString(), " $"), font_shadow);
		GUI.Label(new Rect(5, Screen.height - Screen.height * 0.695f, Screen.width, Screen.height), RuntimeServices.op_Addition(money.ToString(), " $"), font);
	}
}
