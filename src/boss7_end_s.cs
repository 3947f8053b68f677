/*
 * Plays a scripted break-apart sequence driven by frame counters. Each frame the object is pinned
 * 40 units above the plane, and the shared gg_s quake value is held at 3 during a fixed window.
 * Six parts are launched one after another, each with an effect and an explosion, and arc up and
 * then fall until they are destroyed below y -650. At frame 900 a skull is spawned in front of the
 * object. Start must find the gg, camera and plane1 objects, because Update uses them every frame.
 */
using UnityEngine;

[System.Serializable]
public class boss7_end_s : MonoBehaviour
{
	public GameObject part1;
	public GameObject part2;
	public GameObject part3;
	public GameObject part4;
	public GameObject part5;
	public GameObject part6;
	public GameObject part7;
	public GameObject part8;
	/// <summary>
	/// Counts Update frames, and every timed event keys off it, so the sequence runs at frame rate
	/// rather than in seconds.
	/// </summary>
	private int step;

	/// <summary>
	/// Each part rises by upN minus gravityN per frame, and gravityN grows by 0.3 each frame. The
	/// net move is +4 on the first frame and stays positive for 14 frames, which gives a peak about
	/// 28.7 units up before the fall.
	/// </summary>
	private float up1 = 4;
	private float gravity1;
	private float up2 = 4;
	private float gravity2;
	private float up3 = 4;
	private float gravity3;
	private float up4 = 4;
	private float gravity4;
	private float up5 = 4;
	private float gravity5;
	private float up6 = 4;
	private float gravity6;

	private gg_s my_gg_s;

	private int quake_step;

	private GameObject my_camera;
	private GameObject my_plane;

	public GameObject part_ef;
	
	/// <summary>
	/// Set to 1 once a part is destroyed, so its block never touches the destroyed object again.
	/// </summary>
	private int part1_end;
	private int part2_end;
	private int part3_end;
	private int part4_end;
	private int part5_end;
	private int part6_end;

	public GameObject exp;

	public GameObject skull;

	// Use this for initialization
	public void Start () {
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		my_camera = GameObject.Find("camera");
		my_plane = GameObject.Find("plane1");
	}
	
	// Update is called once per frame
	public void Update () {

		quake_step ++;
		
		 // After 300 frames the object jumps to 85 units ahead of the camera in z on about half of
		 // the frames.
		 if(quake_step>300){
			if(Random.value > 0.5f) {
			Vector3 pos = transform.position;
			pos.z = my_camera.transform.position.z + 85;
			transform.position = pos;
			}
		}
		
		Vector3 follow = transform.position;
		follow.y = my_plane.transform.position.y +40;
		transform.position = follow;
		
		step ++;
		// Written every frame from step 301 to 799, so the quake stays at 3 for that whole span.
		if(step>300 && step<800) my_gg_s.quake = 3;
		
		if(step>400 && part1_end==0){
		// Because step rises by exactly one per frame, this runs only on the first frame of the
		// part's flight. The effect is parented to the part so it travels with it, while the
		// explosion stays where it was spawned.
		if(step==401) {
			(Instantiate(part_ef,part1.transform.position,Quaternion.Euler(0,0,0) ) as GameObject).transform.parent = part1.transform;
			Instantiate(exp,part1.transform.position,Quaternion.Euler(0,0,0));
		}

		part1.transform.position += new Vector3(0, up1, 0);
		part1.transform.position -= new Vector3(0, gravity1, 0);
		part1.transform.Rotate(-2,2,2);	
		// Besides the vertical arc, each part also drifts 2 units toward negative z every frame.
		part1.transform.position -= new Vector3(0, 0, 2);
		gravity1 += 0.3f;
		
		if(part1.transform.position.y < -650)
			{
		Destroy(part1.gameObject);
			part1_end = 1;
				}
		}
		
		if(step>550 && part2_end==0){
		if(step==551) {
				(Instantiate(part_ef,part2.transform.position,Quaternion.Euler(0,0,0) ) as GameObject).transform.parent = part2.transform;
				Instantiate(exp,part2.transform.position,Quaternion.Euler(0,0,0));
		}
		part2.transform.position += new Vector3(0, up2, 0);
		part2.transform.position -= new Vector3(0, gravity2, 0);
		part2.transform.Rotate(-2,2,2);	
		part2.transform.position -= new Vector3(0, 0, 2);
		gravity2 += 0.3f;
		
		if(part2.transform.position.y < -650)
			{
		Destroy(part2.gameObject);
			part2_end = 1;
				}
		}
		
		if(step>650 && part3_end==0){
		if(step==651) {
				(Instantiate(part_ef,part3.transform.position,Quaternion.Euler(0,0,0) ) as GameObject).transform.parent = part3.transform;
				Instantiate(exp,part3.transform.position,Quaternion.Euler(0,0,0));
		}
		part3.transform.position += new Vector3(0, up3, 0);
		part3.transform.position -= new Vector3(0, gravity3, 0);
		part3.transform.Rotate(-2,2,2);	
		part3.transform.position -= new Vector3(0, 0, 2);
		gravity3 += 0.3f;
		
		if(part3.transform.position.y < -650)
			{
		Destroy(part3.gameObject);
			part3_end = 1;
				}
		}
		
		if(step>750 && part4_end==0){
		if(step==751) {
				(Instantiate(part_ef,part4.transform.position,Quaternion.Euler(0,0,0) ) as GameObject).transform.parent = part4.transform;
				Instantiate(exp,part4.transform.position,Quaternion.Euler(0,0,0));
		}
		part4.transform.position += new Vector3(0, up4, 0);
		part4.transform.position -= new Vector3(0, gravity4, 0);
		// Parts 4 to 6 spin on a different axis mix from parts 1 to 3.
		part4.transform.Rotate(-2,0,-2);	
		part4.transform.position -= new Vector3(0, 0, 2);
		gravity4 += 0.3f;
		
		if(part4.transform.position.y < -650)
			{
		Destroy(part4.gameObject);
			part4_end = 1;
				}
		}
		
		if(step>800 && part5_end==0){
		if(step==801) {
				(Instantiate(part_ef,part5.transform.position,Quaternion.Euler(0,0,0) ) as GameObject).transform.parent = part5.transform;
				Instantiate(exp,part5.transform.position,Quaternion.Euler(0,0,0));
		}
		part5.transform.position += new Vector3(0, up5, 0);
		part5.transform.position -= new Vector3(0, gravity5, 0);
		part5.transform.Rotate(-2,0,-2);	
		part5.transform.position -= new Vector3(0, 0, 2);
		gravity5 += 0.3f;
		
		if(part5.transform.position.y < -650)
			{
		Destroy(part5.gameObject);
			part5_end = 1;
				}
		}
		
		if(step>850 && part6_end==0){
		if(step==851) {
				(Instantiate(part_ef,part6.transform.position,Quaternion.Euler(0,0,0) ) as GameObject).transform.parent = part6.transform;
				Instantiate(exp,part6.transform.position,Quaternion.Euler(0,0,0));
		}
		part6.transform.position += new Vector3(0, up6, 0);
		part6.transform.position -= new Vector3(0, gravity6, 0);
		part6.transform.Rotate(-2,0,-2);	
		part6.transform.position -= new Vector3(0, 0, 2);
		gravity6 += 0.3f;
		
		if(part6.transform.position.y < -650)
			{
		Destroy(part6.gameObject);
			part6_end = 1;
				}
		}
		
		// This fires once, 50 frames after the last part is launched.
		if(step==900){
		Instantiate(skull,transform.position+new Vector3(0,0,100),Quaternion.Euler(0,0,0));
		}
	}
	
	/// <summary>
	/// Disabling the component stops Update, so every counter and every falling part freezes until
	/// play is called.
	/// </summary>
	public void pause(){
		enabled = false;
	}
	
	public void play(){
		enabled = true;
	}
}
