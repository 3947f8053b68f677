/// <summary>
/// Plays a boss's ending under the boss7_end(Clone) object: two models darken and explosions with
/// screen shake burst until step 300. A white full-screen overlay fades in, and at step 310 effects
/// switch on and the camera gets game_end; after step 340 the overlay fades out.
/// </summary>
[System.Serializable]
public class skull_end_s : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject obj1;
	public UnityEngine.GameObject obj2;
	private float clr = 1;
	public UnityEngine.GameObject exp;
	private int step;
	public UnityEngine.GameObject ef1;
	public UnityEngine.GameObject ef2;
	public UnityEngine.GameObject ef3;
	public UnityEngine.GameObject ef4;
	public UnityEngine.GameObject ef5;
	private UnityEngine.GameObject my_plane;
	private UnityEngine.GameObject my_camera;
	private UnityEngine.GameObject boss7_end;
	public UnityEngine.Texture2D white;
	private float alpha;
	private int rel;
	private gg_s my_gg_s;
	private gameplay_gui_s gui;
	public virtual void  Start (){
		my_plane = UnityEngine.GameObject.Find("plane1");
		my_camera = UnityEngine.GameObject.Find("camera");
		boss7_end = UnityEngine.GameObject.Find("boss7_end(Clone)");
		transform.parent = boss7_end.transform;
		my_gg_s = (UnityEngine.GameObject.Find("gg").GetComponent("gg_s") as gg_s);
		gui = (UnityEngine.GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s);
	}
	
	public virtual void  Update (){
		if (!(clr <= 0.3f)) {
			clr -= 0.005f;
		}
		obj1.renderer.material.SetColor("_Color", new UnityEngine.Color(clr, clr, clr, 1));
		obj2.renderer.material.SetColor("_Color", new UnityEngine.Color(clr, clr, clr, 1));
		step += 1;
		rel += 1;
		// rel resets only while step is below 300, so explosions fall on steps 25, 50 … 275,
		// eleven in all.
		if (rel == 25 && step < 300) {
			rel = 0;
			UnityEngine.Object.Instantiate(exp, transform.position + new UnityEngine.Vector3(30, UnityEngine.Random.value * 30, UnityEngine.Random.value * 30), UnityEngine.Quaternion.Euler(0, 0, 0));
			my_gg_s.quake = 8;
			gui.flash = 1;
		}
		if (step > 150 && step < 310) {
			// 0.07 per update reaches full white in 15 updates, around steps 151 to 165.
			if (!(alpha >= 1)) {
				alpha += 0.07f;
			}
		}
		if (step > 340) {
			alpha -= 0.03f;
		}
		if (step == 310) {
			ef1.renderer.enabled = true;
			ef2.renderer.enabled = true;
			ef3.renderer.enabled = true;
			ef4.particleEmitter.emit = true;
			ef5.particleEmitter.emit = true;
			UnityEngine.GameObject.Find("camera").SendMessage("game_end");
		}
	}
	
	public virtual void  pause (){
		enabled = false;
	}
	
	public virtual void  play (){
		enabled = true;
	}
	
	public virtual void  OnGUI (){
		UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, alpha);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), white);
	}
	
	public virtual void  Main (){
	}
}
