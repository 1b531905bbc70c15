/*
 * Lets the character board a vehicle and drive it from the shared horizontal axis and the public
 * drive, stop and goBackward flags. driveVehicle is the toggle: on entry it caches a two-wheeler's
 * parts or takes over a car, disables the character's own movement, parents it to the vehicle and
 * sets canControl, and a second call reverses this. FixedUpdate does nothing until that entry has
 * run, since the wheel colliders, meshes, light, effects and audio are only assigned there. The
 * vehicle's tag is the shared switch: two-wheelers keep theirs and run on wheel colliders, while a
 * boarded car is retagged "Untagged" and moved by its transform.
 */
using UnityEngine;

public class vehicleController : MonoBehaviour {
		public GameObject vehicleToDrive;
		private Transform steerMesh;
		private Transform[] wheels;
		private Transform[] wheelsMeshes;
		private WheelCollider[] wColl;
		/// <summary>
		/// True while the character is seated; driveVehicle sets it on entry and flips it back on
		/// exit, and FixedUpdate skips everything while it is false.
		/// </summary>
		private bool canControl;	
		private Rigidbody rb;	
		public float vehicleSpeed;
		public Animator characterAnim;
		private Vector3 localToWorld;
		/// <summary>
		/// Public control flags read every physics step: drive pushes forward, stop brakes, and
		/// goBackward together with stop allows reversing.
		/// </summary>
		public bool drive;
		public bool stop;
		public bool goBackward;
		private Light redLight;
		private Transform brakeEffect;
		private Transform brakeEffect_sand;
		private ParticleSystem ps;
		private AudioSource audioS;
		public AudioClip bikeBrake;
		/// <summary>
		/// Latch that limits the brake sound to one attempt per two seconds; playBreakSound clears
		/// it.
		/// </summary>
		private bool playBrakeSound;
		public builderHUD bHUD;
		public GameObject stop_btn;
		public GameObject gaz_btn;
		public GameObject hit_btn;
		public GameObject come_in;
		public ibotonCtrl iBooton;
		private Rigidbody rbOfCar;
		/// <summary>
		/// Interface objects hidden while driving: only index 3 for a two-wheeler, all of them for
		/// a car, and all are shown again on exit.
		/// </summary>
		public GameObject[] UIdata;

		void FixedUpdate () {
		print(canControl);
			if (canControl) {

				float h = CnControls.CnInputManager.GetAxis ("Horizontal");
				

				if (drive) {
					// A tagged vehicle is driven through its two wheel colliders, while a boarded
					// car, retagged "Untagged", is turned and moved directly.
					if(vehicleToDrive.tag != "Untagged"){
						wColl[0].motorTorque = vehicleSpeed;
						wColl[1].motorTorque = vehicleSpeed;
					}else{
						// Example at a 0.02 s step with full right input h = 1: the car yaws 1
						// degree and moves 0.5 units forward per step.
						vehicleToDrive.transform.Rotate((new Vector3(0,h,0))*50*Time.fixedDeltaTime);
						vehicleToDrive.transform.Translate(Vector3.forward*25*Time.deltaTime);
					}
				
				} else {
					// Torque is cleared when not driving, except while reversing, so the negative
					// torque set in the brake branch is kept.
					if(!goBackward && vehicleToDrive.tag != "Untagged"){
						wColl[0].motorTorque = 0;
						wColl[1].motorTorque = 0;
					}
				}
				if(vehicleToDrive.tag != "Untagged"){
					// The engine sound runs while the front wheel spins forward or is still, and
					// stops once it turns backwards.
					if(wColl[0].rpm >= 0){
						if(!audioS.isPlaying){
							audioS.Play();	
						}
					}else if(wColl[0].rpm <= 0){
						audioS.Stop();
					}
				}
				if(!drive && stop){
					if(vehicleToDrive.tag != "Untagged"){
						redLight.enabled = true;
						RaycastHit hit;
						// The ray starts one unit above the vehicle and points down; the tag of
						// what it hits picks the sand or the normal brake effect.
						Physics.Raycast(vehicleToDrive.transform.position+Vector3.up,Vector3.down*2,out hit);
						if(hit.transform.tag == "sand_coll"){
							brakeEffect_sand.gameObject.SetActive(true);
						}else{
							brakeEffect.gameObject.SetActive(true);
						}
						// Sound only plays above 150 rpm, but the latch closes either way, so the
						// next try comes two seconds later.
						if(!playBrakeSound){
							if(wColl[0].rpm >=150){
								StartCoroutine(bHUD.audioManager("bicycleBreak",0));
							}
							playBrakeSound = true;
							Invoke("playBreakSound",2);
						}
						// Reversing starts only once the front wheel is stopped or rolling back,
						// and turns the light white; until then the back wheel gets a very large
						// brake torque and the light is red.
						if(goBackward && wColl[0].rpm <= 0){
							wColl[0].motorTorque = -vehicleSpeed;
							wColl[1].motorTorque = -vehicleSpeed;
							wColl[0].brakeTorque = 0;
							wColl[1].brakeTorque = 0;
							redLight.color = Color.white;
						}else{
							redLight.color = Color.red;
							wColl[0].brakeTorque = 0.01f;
							wColl[1].brakeTorque = 100000;
						}
					}else{
						// A boarded car reverses by mirroring the forward move, with the axis
						// negated so steering turns the other way.
						vehicleToDrive.transform.Rotate((new Vector3(0,-h,0))*50*Time.fixedDeltaTime);
						vehicleToDrive.transform.Translate(-Vector3.forward*25*Time.deltaTime);
					}
				}else if(!stop && vehicleToDrive.tag != "Untagged"){
				
					// Releasing the brake hides the light and stops the particles; the IsInvoking
					// check keeps later steps from queuing more stopEmitTire calls.
					redLight.enabled = false;
					ps.Stop();
					if(!IsInvoking("stopEmitTire")){
						Invoke("stopEmitTire",3);
					}
					wColl[0].brakeTorque = 0;
					wColl[1].brakeTorque = 0;
				}
				
				if(vehicleToDrive.tag != "Untagged"){
					Quaternion rot;
					Vector3 pos;
					// The back wheel mesh copies its collider's full world pose.
					wColl[1].GetWorldPose(out pos, out rot);
					wheelsMeshes[1].position = pos;
					wheelsMeshes[1].rotation = rot;
					
					Quaternion rot2;
					Vector3 pos2;
					wColl[0].GetWorldPose(out pos2, out rot2);
					// The front wheel mesh sits under the steer mesh, so its local position is
					// pinned and only rotation is copied.
					wheelsMeshes[0].localPosition = new Vector3(0,-1.5f,0.7f);
					wheelsMeshes[0].rotation = rot2;

					float h2 = CnControls.CnInputManager.GetAxis ("Horizontal");
					// Example: h2 = -0.4 gives -10 degrees on the front collider and the same yaw
					// on the steer mesh.
					float ang = h2 * 25;
					wColl[0].steerAngle = ang;
					steerMesh.localEulerAngles = new Vector3(0,ang,0);
				}
					
					// Zeroing roll every step keeps the vehicle upright whatever physics did to
					// it.
					vehicleToDrive.transform.eulerAngles = new Vector3(vehicleToDrive.transform.eulerAngles.x,vehicleToDrive.transform.eulerAngles.y,0);
			}
		}
		
		/// <summary>
		/// Enters or leaves vehicleToDrive depending on canControl; does nothing while no vehicle
		/// is set.
		/// </summary>
		public void driveVehicle(){
			if(vehicleToDrive != null){
				if(!canControl){
					// Parts are found by a fixed child layout: meshes/steer_mesh/front_wheel_mesh,
					// meshes/back_wheel_mesh, colliders children 0 and 1, and effects with
					// redLight and both brake effects.
					if(vehicleToDrive.tag == "vehicle_two_wheels"){
						wheels = new Transform[2];
						wheelsMeshes = new Transform[2];
						wColl = new WheelCollider[2];
					
						wheelsMeshes[0] = vehicleToDrive.transform.FindChild("meshes").FindChild("steer_mesh").FindChild("front_wheel_mesh");
						wheelsMeshes[1] = vehicleToDrive.transform.FindChild("meshes").FindChild("back_wheel_mesh");
					
						steerMesh = vehicleToDrive.transform.FindChild("meshes").FindChild("steer_mesh").transform;
					
						wheels[0] = vehicleToDrive.transform.FindChild("colliders").GetChild(0);
						wheels[1] = vehicleToDrive.transform.FindChild("colliders").GetChild(1);
					
						wColl[0] = wheels[0].GetComponent<WheelCollider>();
						wColl[1] = wheels[1].GetComponent<WheelCollider>();
					
						redLight = vehicleToDrive.transform.FindChild("effects").FindChild("redLight").GetComponent<Light>();
					
						brakeEffect = vehicleToDrive.transform.FindChild("effects").FindChild("brakeEffect");
						brakeEffect_sand = vehicleToDrive.transform.FindChild("effects").FindChild("brakeEffect_sand");
					
						audioS = vehicleToDrive.GetComponent<AudioSource>();
					
						ps = brakeEffect.GetComponent<ParticleSystem>();
						vehicleToDrive.GetComponent<Rigidbody>().isKinematic = false;
						UIdata[3].SetActive(false);
					}else if(vehicleToDrive.tag == "auto"){
						// The car's own script is stopped and its path cleared; the retag switches
						// FixedUpdate to transform movement, and the obstacle box lets navigation
						// agents avoid it.
						samochod_ctrl scrptCar = vehicleToDrive.GetComponent<samochod_ctrl>();
						scrptCar.CancelInvoke();
						scrptCar.agent.path = new NavMeshPath();
						scrptCar.enabled = false;
						transform.GetChild(0).gameObject.SetActive(false);
						vehicleToDrive.tag = "Untagged";
						NavMeshObstacle nOb = vehicleToDrive.AddComponent<NavMeshObstacle>();
						vehicleToDrive.GetComponent<Rigidbody>().isKinematic = false;
						vehicleToDrive.GetComponent<Rigidbody>().useGravity = true;
						foreach(GameObject foo in UIdata){
							foo.SetActive(false);
						}
						nOb.center = Vector3.zero;
						nOb.size = Vector3.one*10;
						enabled = true;
					}
					
					bHUD.CancelInvoke("walkAudioFunc");
				
					// The character's movement is switched off before parenting, then it is seated
					// at a fixed offset in the vehicle's space.
					transform.GetComponent<CharacterController>().enabled = false;
					transform.GetComponent<mainCharacterCtrl>().enabled = false;
					transform.SetParent(vehicleToDrive.transform,true);
					transform.localPosition = new Vector3(0,1.3f,0.56f);
					transform.localRotation = Quaternion.identity;
				
					vehicleToDrive.GetComponent<NavMeshAgent>().enabled = false;
					
					stop_btn.SetActive(true);
					gaz_btn.SetActive(true);
					
					canControl = true;
					globalData.dataGlobal.naMaszynie = true;
					iBooton.sprawdzKomendy();
					characterAnim.SetBool("rower",true);
					characterAnim.Play("bazooka_rower");
				}else{
					if(vehicleToDrive.tag != "Untagged"){
						// On leaving, a two-wheeler is parked with the same brake torques as the
						// brake branch.
						wColl[0].brakeTorque = 0.01f;
						wColl[1].brakeTorque = 100000;
					}
					
						// Unparent, lift 2 units and keep only yaw so the character stands
						// upright.
						transform.SetParent(null);
						transform.position = new Vector3(transform.position.x,transform.position.y+2,transform.position.z);
						transform.eulerAngles = new Vector3(0,transform.rotation.eulerAngles.y,0);
						transform.GetComponent<CharacterController>().enabled = true;
						transform.GetComponent<mainCharacterCtrl>().enabled = true;
						// Disabling this component also stops FixedUpdate until it is enabled
						// again.
						transform.GetComponent<vehicleController>().enabled = false;
						transform.GetChild(0).gameObject.SetActive(true);

						foreach(GameObject foo in UIdata){
							foo.SetActive(true);
						}
						characterAnim.Play("idle_maincharacter");
					stop_btn.SetActive(false);
					gaz_btn.SetActive(false);
					come_in.SetActive(false);
					
					// A boarded car is handed back: obstacle removed, its script re-enabled and
					// restarted, tag restored to "auto".
					if(vehicleToDrive.tag == "Untagged"){
						Destroy(vehicleToDrive.GetComponent<NavMeshObstacle>());
						
						vehicleToDrive.GetComponent<samochod_ctrl>().enabled = true;
						vehicleToDrive.GetComponent<samochod_ctrl>().uruchom();
						vehicleToDrive.tag = "auto";
					}
					vehicleToDrive.GetComponent<Rigidbody>().isKinematic = true;
					
					vehicleToDrive.GetComponent<NavMeshAgent>().enabled = true;
					// Returns to false, so the next call enters again.
					canControl = !canControl;
					globalData.dataGlobal.naMaszynie = false;
					characterAnim.SetBool("rower",false);
					iBooton.sprawdzKomendy();
				}
			}
		}
		
	/// <summary>
	/// Hides both brake effects; queued from FixedUpdate three seconds after the brake is released.
	/// </summary>
	void stopEmitTire(){
		brakeEffect.gameObject.SetActive(false);
		brakeEffect_sand.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Reopens the brake sound latch two seconds after it closed.
	/// </summary>
	void playBreakSound(){
		playBrakeSound = false;
	}
	
} 
