/*
 * Runs one level's script from a frame counter. Each Update advances step, and fixed step windows
 * spawn enemy waves from prefabs, drop bonuses, and change the camera background while fading a
 * sky plane's alpha. Each spawned enemy receives the player component and the camera right after
 * it is instantiated. While the player reports dead, the counter is held at zero, which restarts
 * the schedule. After step 3700, once no "enemy"-tagged object remains and the player is alive, an
 * end-of-level GUI is spawned a single time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class level_controller0_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject boss1;
	public UnityEngine.GameObject boss2;
	public UnityEngine.GameObject boss3;
	public UnityEngine.GameObject enemy;
	public UnityEngine.GameObject enemy1;
	public UnityEngine.GameObject enemy2;
	public UnityEngine.GameObject enemy3;
	public UnityEngine.GameObject enemy4;
	public UnityEngine.GameObject enemy5;
	public UnityEngine.GameObject enemy6;
	public UnityEngine.GameObject enemy7;
	public UnityEngine.GameObject enemy8;
	public UnityEngine.GameObject enemy9;
	public UnityEngine.GameObject enemy10;
	public UnityEngine.GameObject enemy11;
	public UnityEngine.GameObject enemy12;
	public UnityEngine.GameObject enemy13;
	public UnityEngine.GameObject enemy14;
	public UnityEngine.GameObject enemy15;
	public UnityEngine.GameObject enemy16;
	public UnityEngine.GameObject enemy17;
	public UnityEngine.GameObject enemy18;
	public UnityEngine.GameObject mini_boss1;
	public UnityEngine.GameObject mini_boss2;
	private UnityEngine.GameObject my_camera;
	/// <summary>
	/// Scratch spawn height, set each time as -30 + 10 * lane: lane 2 gives -10, lane 5 gives 20,
	/// lane 9 gives 60.
	/// </summary>
	private float y;
	private gg_s my_gg_s;
	/// <summary>
	/// Counts Update calls, so every timing in the schedule is measured in frames, not seconds.
	/// </summary>
	private int step;
	private int step2;
	private enemy1_s enemy1_s;
	private enemy2_s enemy2_s;
	private enemy3_s enemy3_s;
	private enemy4_s enemy4_s;
	private enemy5_s enemy5_s;
	private enemy6_s enemy6_s;
	private enemy7_s enemy7_s;
	private enemy8_s enemy8_s;
	private enemy9_s enemy9_s;
	private enemy10_s enemy10_s;
	private enemy11_s enemy11_first_s;
	private enemy11_s enemy11_second_s;
	private enemy12_s enemy12_s;
	private enemy13_s enemy13_s;
	private enemy14_s enemy14_s;
	private enemy15_s enemy15_s;
	private enemy16_s enemy16_s;
	private enemy17_s enemy17_s;
	private enemy18_s enemy18_s;
	private mini_boss1_s mini_boss1_s;
	private mini_boss2_s mini_boss2_s;
	/// <summary>
	/// Only rel[0] is used. It is one cooldown counter shared by every wave window and is not
	/// cleared between windows, so a window's first spawn depends on where the previous window left
	/// it.
	/// </summary>
	private int[] rel = new int[5];
	public UnityEngine.GameObject bonus;
	private bonus_base_s bonus_s;
	private int next_level = 1;
	public UnityEngine.GameObject end_gui;
	/// <summary>
	/// Latch that keeps the end GUI from being spawned more than once.
	/// </summary>
	private int one_finish;
	private float[] parameters_arr = new float[4];
	private int start_in_step;
	private UnityEngine.GameObject back_controller;
	private UnityEngine.GameObject sky;
	/// <summary>
	/// Alpha written to the sky material every frame. The fade blocks keep it between about 0.6 and
	/// 1.
	/// </summary>
	private float sky_alpha = 1;
	public virtual void Start()
	{
		// GameObject.Find returns null for a missing name, and Update would then throw on the
		// first access to these references.
		my_camera = UnityEngine.GameObject.Find( "camera" );
		my_gg_s = UnityEngine.GameObject.Find( "gg" ).GetComponent( "gg_s" ) as gg_s;
		// Starting at 200 means the first wave fires when rel[0] passes 250, at step 151, instead
		// of 250 frames into the window.
		rel[0] = 200;
		sky = UnityEngine.GameObject.Find( "plane4" );
	}
	public virtual void Update()
	{
		// This runs before the schedule, so alpha changes made further down appear on the next
		// frame.
		sky.renderer.material.SetColor( "_Color", new UnityEngine.Color( 1, 1, 1, sky_alpha ) );
		if ( start_in_step == 0 )
		{
			back_controller = UnityEngine.GameObject.Find( "back_controller" );
			start_in_step = 1;
		}
		// step is advanced before the death check, so it stays 0 every frame while dead and counts
		// again from 1 once dead returns to 0.
		step++;
		if ( my_gg_s.dead > 0 )
		{
			step = 0;
		}
		// This window spawns a fan of five enemy1 in lanes 3 to 7, angled -40 to 40. The outer
		// ones sit further ahead, move slower and drift vertically in opposite directions. Waves
		// fire at steps 151, 402 and 653 (every 251 frames).
		if ( ( step > 100 )&&( step < 700 ) )
		{
			rel[0]++;
			if ( rel[0] > 250 )
			{
				rel[0] = 0;
				y = 3;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 180 ), UnityEngine.Quaternion.Euler( 0, 0, -40 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 0.6f;
				enemy1_s.dir_y = -0.065f;
				y = 4;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 160), UnityEngine.Quaternion.Euler( 0, 0, -25 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 0.7f;
				enemy1_s.dir_y = -0.06f;
				y = 5;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 140 ), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 0.8f;
				y = 6;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 160), UnityEngine.Quaternion.Euler( 0, 0, 25 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 0.7f;
				enemy1_s.dir_y = 0.06f;
				y = 7;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 180 ), UnityEngine.Quaternion.Euler( 0, 0, 40 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 0.6f;
				enemy1_s.dir_y = 0.065f;
			}
		}
		// rel[0] resumes at 47 on step 801, so volleys of three enemy2 in lanes 3, 6 and 9 fire at
		// 855 and 956.
		if ( ( step > 800 )&&( step < 1000 ) )
		{
			rel[0]++;
			if ( rel[0] > 100 )
			{
				rel[0] = 0;
				y = 3;
				y = -30 + 10 * y;
				enemy2_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy2, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 170 ), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy2_s" ) as enemy2_s;
				enemy2_s.my_gg_s = my_gg_s;
				enemy2_s.my_camera = my_camera;
				enemy2_s.amplitude = 30;
				y = 6;
				y = -30 + 10 * y;
				enemy2_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy2, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 160), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy2_s" ) as enemy2_s;
				enemy2_s.my_gg_s = my_gg_s;
				enemy2_s.my_camera = my_camera;
				enemy2_s.amplitude = 30;
				y = 9;
				y = -30 + 10 * y;
				enemy2_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy2, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 150 ), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy2_s" ) as enemy2_s;
				enemy2_s.my_gg_s = my_gg_s;
				enemy2_s.my_camera = my_camera;
				enemy2_s.amplitude = 30;
			}
		}
		// step = 1200
		if ( step == 1200 )
		{
			// The bonus is placed at the camera's height, 150 units ahead.
			bonus_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( bonus, new UnityEngine.Vector3( 0, my_camera.transform.position.y, my_camera.transform.position.z + 150 ), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "bonus_base_s" ) as bonus_base_s;
			bonus_s.index = 1;
		}
		// A single enemy3 in the middle lane (y = 20).
		if ( step == 1300 )
		{
			y = 5;
			y = -30 + 10 * y;
			enemy3_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy3, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 140), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy3_s" ) as enemy3_s;
			enemy3_s.my_gg_s = my_gg_s;
			enemy3_s.my_camera = my_camera;
			enemy3_s.hp = 100;
		}
		// The background is set every frame of the window. Alpha drops 0.01 per frame until it is
		// no longer above 0.6, which takes about 40 frames.
		if ( ( step > 1450 )&&( step < 2000 ) )
		{
			my_camera.camera.backgroundColor = new UnityEngine.Color( 0, 1, 0.89f );
			if ( sky_alpha > 0.6f )
			{
				sky_alpha -= 0.01f;
			}
		}
		// Between steps 2001 and 2049, alpha rises 0.1 per frame until it reaches 1.
		if ( ( step > 2000 )&&( step < 2050 )&&( sky_alpha < 1 ) )
		{
			sky_alpha += 0.1f;
		}
		// Pairs of enemy1 in lanes 2 and 8 drift toward each other with speed 2 and 3 hp. The
		// negative z scale flips each model along z. rel[0] carries 44 in, so the first pair fires
		// at 1458, then every 51 frames.
		if ( ( step > 1450 )&&( step < 2000 ) )
		{
			rel[0]++;
			if ( rel[0] > 50 )
			{
				rel[0] = 0;
				y = 2;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 170), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 2;
				enemy1_s.dir_y = 0.3f;
				enemy1_s.hp = 3;
				enemy1_s.transform.localScale = new UnityEngine.Vector3( 1, 1, -1 );
				y = 8;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 140), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 2;
				enemy1_s.dir_y = -0.3f;
				enemy1_s.hp = 3;
				enemy1_s.transform.localScale = new UnityEngine.Vector3( 1, 1, -1 );
			}
		}
		// step = 2000
		if ( step == 2000 )
		{
			// All windows use strict bounds, so step 2000 itself runs only this bonus drop and
			// none of the neighbouring waves or fades.
			bonus_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( bonus, new UnityEngine.Vector3( 0, my_camera.transform.position.y, my_camera.transform.position.z + 150 ), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "bonus_base_s" ) as bonus_base_s;
			bonus_s.index = 2;
		}
		// The background changes to a different blue, and alpha drops faster, 0.05 per frame.
		if ( ( step > 2050 )&&( step < 2100 ) )
		{
			my_camera.camera.backgroundColor = new UnityEngine.Color( 0, 0.61f, 1 );
			if ( sky_alpha > 0.6f )
			{
				sky_alpha -= 0.05f;
			}
		}
		if ( step == 2050 )
		{
			y = 5;
			y = -30 + 10 * y;
			enemy3_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy3, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 140), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy3_s" ) as enemy3_s;
			enemy3_s.my_gg_s = my_gg_s;
			enemy3_s.my_camera = my_camera;
			enemy3_s.hp = 100;
		}
		// Alpha is restored here, and enemy2 pairs in lanes 4 and 7 with amplitude 20 fire every
		// 61 frames, first at 2430.
		if ( ( step > 2400 )&&( step < 2800 ) )
		{
			if ( sky_alpha < 1 )
			{
				sky_alpha += 0.1f;
			}
			rel[0]++;
			if ( rel[0] > 60 )
			{
				rel[0] = 0;
				y = 4;
				y = -30 + 10 * y;
				enemy2_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy2, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 130 ), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy2_s" ) as enemy2_s;
				enemy2_s.my_gg_s = my_gg_s;
				enemy2_s.my_camera = my_camera;
				enemy2_s.amplitude = 20;
				y = 7;
				y = -30 + 10 * y;
				enemy2_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy2, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 130), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy2_s" ) as enemy2_s;
				enemy2_s.my_gg_s = my_gg_s;
				enemy2_s.my_camera = my_camera;
				enemy2_s.amplitude = 20;
			}
		}
		// A single enemy1 in lane 8 drifts downward every 31 frames.
		if ( ( step > 2900 )&&( step < 3100 ) )
		{
			rel[0]++;
			if ( rel[0] > 30 )
			{
				rel[0] = 0;
				y = 8;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 170), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 2;
				enemy1_s.dir_y = -0.3f;
				enemy1_s.hp = 3;
				enemy1_s.transform.localScale = new UnityEngine.Vector3( 1, 1, -1 );
			}
		}
		// This mirrors the previous window from lane 2 drifting upward. Step 3100 belongs to
		// neither window.
		if ( ( step > 3100 )&&( step < 3300 ) )
		{
			rel[0]++;
			if ( rel[0] > 30 )
			{
				rel[0] = 0;
				y = 2;
				y = -30 + 10 * y;
				enemy1_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy1, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 170 ), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy1_s" ) as enemy1_s;
				enemy1_s.my_gg_s = my_gg_s;
				enemy1_s.my_camera = my_camera;
				enemy1_s.speed = 2;
				enemy1_s.dir_y = 0.3f;
				enemy1_s.hp = 3;
				enemy1_s.transform.localScale = new UnityEngine.Vector3( 1, 1, -1 );
			}
		}
		// This condition has no upper bound, so it keeps lowering alpha on every later frame.
		if ( step > 3400 )
		{
			my_camera.camera.backgroundColor = new UnityEngine.Color( 0, 0.61f, 1 );
			if ( sky_alpha > 0.6f )
			{
				sky_alpha -= 0.05f;
			}
		}
		if ( step == 3400 )
		{
			y = 5;
			y = -30 + 10 * y;
			enemy3_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( enemy3, new UnityEngine.Vector3( 0, y, my_camera.transform.position.z + 140), UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "enemy3_s" ) as enemy3_s;
			enemy3_s.my_gg_s = my_gg_s;
			enemy3_s.my_camera = my_camera;
			// This enemy3 has 65 hp instead of 100.
			enemy3_s.hp = 65;
		}
		if ( step > 3700 )
		{
			// The step > 3400 block still runs each frame, so alpha is lowered by 0.05 and then
			// raised by 0.1 and stays near 1.
			if ( sky_alpha < 1 )
			{
				sky_alpha += 0.1f;
			}
			// The tagged objects are searched every frame after 3700 until the finish is
			// triggered. The finish requires an empty field, a living player, and the latch still
			// clear.
			if ( UnityScript.Lang.Extensions.get_length( UnityEngine.GameObject.FindGameObjectsWithTag( "enemy" ) ) == 0 && my_gg_s.dead == 0 && one_finish == 0 )
			{
				one_finish = 1;
				stat_gui_s end_stat_gui_s = ( ( UnityEngine.GameObject )UnityEngine.Object.Instantiate( end_gui, this.transform.position, UnityEngine.Quaternion.Euler( 0, 0, 0 ) ) ).GetComponent( "stat_gui_s" ) as stat_gui_s;
				// next_level is always 1 here, because no code in this class changes it.
				end_stat_gui_s.next_level = next_level;
				my_gg_s.to_side = 1;
			}
		}
	}
	/// <summary>
	/// Disabling the behaviour stops Unity from calling Update, so step and every fade freeze until
	/// play() is called.
	/// </summary>
	public virtual void pause()
	{
		enabled = false;
	}
	public virtual void play()
	{
		enabled = true;
	}
	/// <summary>
	/// This restarts the schedule, but rel[0], sky_alpha and one_finish keep their values.
	/// </summary>
	public virtual void load_time()
	{
		step = 0;
	}
	public virtual void Main()
	{
	}
} //class
