/*
 * Moves and turns a character from Unity input axes plus offsets written by on-screen controls,
 * and plays attacks with matching animations and sounds. Start waits one second, then caches the
 * parent transform, its rigidbody, a child named "Bear" and a Lion component. Update reads input
 * and turns; FixedUpdate builds a local velocity in Run and jump and writes it to the rigidbody in
 * world space. Every attack path sets attacked and starts jumpedWait, which clears it a second
 * later. While attacked is set, run animations and further attacks are held back.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;
using System.Collections;

public class LionControll : MonoBehaviour
{
public float attacMode;
[System.Serializable]
public class MoveSettings
{
    /// <summary>
    /// Set by Move to forwardVel or backwardVel and zeroed by MoveEnd. Until Move runs it stays
    /// zero, so axis input alone adds no forward speed.
    /// </summary>
    public float currentVel;
    /// <summary>
    /// Extra z speed that Run adds. jump sets it to 0.1 on an attack and clears it when grounded
    /// with no jump input.
    /// </summary>
    public float jumpForwardVel;
    public float forwardVel = 12f;          
    public float backwardVel = 3f;
    public float rotateVel = 100f;       
    public float jumpvel = 1f;               
    public float distToGrounded = 0.1f;             
    public LayerMask ground;        
}
 
[System.Serializable]
public class PhysSettings
{
    public float downAccel = 0.75f;         
}
 
[System.Serializable]
public class InputSettings
{
    /// <summary>
    /// These three offsets are added to the matching Unity axes in GetInput. Move, MoveEnd,
    /// JumpInput and JumpInputDone write them.
    /// </summary>
    public float forwardAxis = 0f;
    public float turnAxis = 0f;
    public float jumpAxis = 0f;
    /// <summary>
    /// Compared with input magnitudes as a threshold, not as a time.
    /// </summary>
    public float inputDelay = 0.1f;         
    public string FORWARD_AXIS = "Vertical";        
    public string TURN_AXIS = "Horizontal"; 
    public string JUMP_AXIS = "Jump";       
}
 
public MoveSettings moveSetting = new MoveSettings();
public PhysSettings physSetting = new PhysSettings();
public InputSettings inputSetting = new InputSettings();
     
/// <summary>
/// Local-space velocity: z for forward, y for vertical. x is never set here.
/// </summary>
Vector3 velocity = Vector3.zero;        
Quaternion targetRotation;
public Quaternion TargetRotation
{
    get { return targetRotation; }
}
Transform Lion;                      
Rigidbody rBody;
float forwardInput, turnInput, jumpInput;
bool attacked;      
bool startControll = false;
Transform LionSkin;
Lion lion;
public lionAudioControl lionaudiocontrol;
/// <summary>
/// Makes the looping run sound start once per run. Run resets it when forward input drops to 0.5 or
/// below.
/// </summary>
bool lionRun;

private bool Grounded()
{
    // Casts down from the parent's position, distToGrounded long, against the ground layers only.
    return Physics.Raycast(Lion.position, Vector3.down, moveSetting.distToGrounded, moveSetting.ground);
}
     
void Start()
{
    lionRun = false;
     attacMode = 0;
     startControll = false;
     StartCoroutine(startDelay());
}

IEnumerator startDelay()
{
	yield return new WaitForSeconds(1f);
	startControll = true;
	// start() fills Lion, rBody, LionSkin and lion. Update, FixedUpdate and the button handlers return
	// early until startControll is set, so they never touch these before this one-second delay ends.
	start ();
}
     
void Update()
{
     if(!startControll){
     	return;
     }
     GetInput();
     if (!GamePlay.GameStart){
	     return;
     }
     turn();
}
     
void FixedUpdate()
{
     if(!startControll || !GamePlay.GameStart) {
	     return;
     }
     Run();
     jump();
     // Converts local velocity to world space. For example, z = 12 with the character facing world
     // +X gives a rigidbody velocity of (12, 0, 0).
     rBody.velocity = Lion.TransformDirection(velocity);
}
     
void start()
{
     attacked = false;
     if (Lion == null)
     {
         Lion =  transform.parent.transform;
     }
     LionSkin = Lion.FindChild("Bear");
     if (Lion.GetComponent<Rigidbody>())
         rBody = Lion.GetComponent<Rigidbody>();
     else {
         Debug.LogError("The character needs a rigidbody.");
     }
     
     // Seeds the accumulated rotation from the current one, so turn builds on the starting
     // heading.
     targetRotation = Lion.rotation;
     lion = transform.GetComponentInParent<Lion>();
}
     
void Run()
{
     // Moves only past the threshold, and never while the attack clip plays.
     if (Mathf.Abs(forwardInput) > inputSetting.inputDelay && !LionSkin.GetComponent<Animation>().IsPlaying("bear_attack"))
     {
         // Example: currentVel 12, forwardInput 1.5 clamped to 1, jumpForwardVel 0.1 gives z =
         // 12.1.
         velocity.z = moveSetting.currentVel * Mathf.Clamp(forwardInput, -1f, 1f) + moveSetting.jumpForwardVel;
         if(forwardInput>0.5f)
         {
             if (!attacked)
             {
                 LionSkin.GetComponent<Animation>().CrossFade("bear_run");
                 if(lionRun == false){
                         lionRun = true;
	                     lionaudiocontrol = GetComponent<GamePlay>().PlayerVehicle.GetComponent<lionAudioControl>();
	                     lionaudiocontrol.lionAudioSource.clip = lionaudiocontrol.lionSound_3;
	                     lionaudiocontrol.lionAudioSource.loop = true;
	                     lionaudiocontrol.lionAudioSource.Play();
                 }
             }
         }
         else
         {
             if (!attacked)
             {
                 LionSkin.GetComponent<Animation>().CrossFade("bear_run");
                 lionRun = false;
             }
         }
     }
     else
     {
         velocity.z = 0f + moveSetting.jumpForwardVel;
     }
}
     
void turn()
{
     if (Mathf.Abs(turnInput) > inputSetting.inputDelay)
     {
         // Example: rotateVel 100, turnInput 1, deltaTime 0.02 gives a 2-degree turn about world
         // up this frame.
         targetRotation *= Quaternion.AngleAxis(moveSetting.rotateVel * turnInput * Time.deltaTime, Vector3.up);
         if (forwardInput < inputSetting.inputDelay)
         {
             if (!attacked)
             {
                 LionSkin.GetComponent<Animation>().CrossFade("bear_run");
                 lionaudiocontrol = GetComponent<GamePlay>().PlayerVehicle.GetComponent<lionAudioControl>();
                 lionaudiocontrol.lionAudioSource.clip = null;
             }
         }
     }
     // Assigned every frame, so targetRotation overrides any other rotation set on the parent.
     Lion.rotation = targetRotation;
}
     
void jump()
{
     // This branch sets no upward velocity; jump input here starts an attack with the second
     // sound.
     if (jumpInput > 0 && Grounded())
     {
         // While the input is held, the attack starts once; attacked holds it back until jumpedWait ends.
         if (attacked)
             return;
         lionaudiocontrol = GetComponent<GamePlay>().PlayerVehicle.GetComponent<lionAudioControl>();
         lionaudiocontrol.lionAudioSource.clip = lionaudiocontrol.lionSound_2;
         lionaudiocontrol.lionAudioSource.loop = false;
         lionaudiocontrol.lionAudioSource.Play();
         LionSkin.GetComponent<Animation>().Play();
         LionSkin.GetComponent<Animation>().CrossFade("bear_attack");
         Debug.Log("rowan="+LionSkin);
         attacked = true;
         moveSetting.jumpForwardVel = 0.1f;
         StartCoroutine(jumpedWait());
     }
     else if (jumpInput == 0 && Grounded())
     {
         velocity.y = 0;
         moveSetting.jumpForwardVel = 0f;
     }
     else
     {
         // Airborne steps pull velocity.y down by downAccel. A positive jumpForwardVel is reduced
         // by the same amount, and a non-positive one is set to zero.
         velocity.y -= physSetting.downAccel;
         moveSetting.jumpForwardVel = (moveSetting.jumpForwardVel > 0f) ? moveSetting.jumpForwardVel - physSetting.downAccel : 0f;
         
     } 
}

/// <summary>
/// When attackReady is true, jumpAxis stays 1 until JumpInputDone. FixedUpdate's jump then runs its
/// attack branch once per attacked cycle. Otherwise a mode-2 attack with the first sound starts
/// right away.
/// </summary>
public void JumpInput (BaseEventData eventData){
	if(!startControll) return;
	if(lion.attackReady){
		inputSetting.jumpAxis = 1f;
		lion.attackMode = 1f;
		lion.attack();
	}else if(!attacked){
		lion.attackMode = 2f;
		lion.attack();
		attacked = true;
		
	    lionaudiocontrol = GetComponent<GamePlay>().PlayerVehicle.GetComponent<lionAudioControl>();
	        lionaudiocontrol.lionAudioSource.clip = lionaudiocontrol.lionSound_1;
	        lionaudiocontrol.lionAudioSource.loop = false;
	        lionaudiocontrol.lionAudioSource.Play();
	        
		LionSkin.GetComponent<Animation>().CrossFade("bear_attack");
		StartCoroutine(jumpedWait());
	}
}

public void JumpInputDone (BaseEventData eventData){
	inputSetting.jumpAxis = 0f;
}

/// <summary>
/// Like the non-ready path of JumpInput, but plays no sound. It also refuses while the attack clip
/// is still playing.
/// </summary>
public void Attack_2 (BaseEventData eventData){
	if(!startControll) return;
	if(LionSkin.GetComponent<Animation>().IsPlaying("bear_attack")){
		return;
	}
	if(!attacked){
		lion.attackMode = 2f;
		lion.attack();
		attacked = true;
		LionSkin.GetComponent<Animation>().CrossFade("bear_attack");
		StartCoroutine(jumpedWait());
	}
}

public void Attack_2_done (BaseEventData eventData){}
     
void GetInput()
{
     forwardInput = Input.GetAxis(inputSetting.FORWARD_AXIS) + inputSetting.forwardAxis;
     turnInput = Input.GetAxis(inputSetting.TURN_AXIS) + inputSetting.turnAxis;
     // GetAxisRaw gives the jump value unsmoothed, so jump sees only 0 or a positive sum.
     jumpInput = Input.GetAxisRaw(inputSetting.JUMP_AXIS) + inputSetting.jumpAxis;
}
    
/// <summary>
/// Example: move (0.3, 0.4) has y above -0.1, so the forward offset is the axis plus magnitude 0.5
/// at forwardVel. Move (0, -0.6) uses -0.6 at backwardVel.
/// </summary>
public void Move(Vector2 move){
	inputSetting.turnAxis = Input.GetAxis(inputSetting.TURN_AXIS) +move.x;
	if(move.y >-0.1f){
		inputSetting.forwardAxis = Input.GetAxis(inputSetting.FORWARD_AXIS) + move.magnitude;
		moveSetting.currentVel = moveSetting.forwardVel;
	}
	else{
		inputSetting.forwardAxis = Input.GetAxis(inputSetting.FORWARD_AXIS) +move.y;
		moveSetting.currentVel = moveSetting.backwardVel;
	}
}

public void MoveEnd(){
	inputSetting.forwardAxis = 0f;
	inputSetting.turnAxis = 0f;
	moveSetting.currentVel = 0f;
	// The offsets are cleared before this check, so they reset even before control starts.
	if(!startControll) return;
	LionSkin.GetComponent<Animation>().CrossFade("bear_ideal");
	lionaudiocontrol = GetComponent<GamePlay>().PlayerVehicle.GetComponent<lionAudioControl>();
	lionaudiocontrol.lionAudioSource.clip = null;
}
     
IEnumerator jumpedWait()
{
 	// Each attack starts its own timer, and each one clears attacked when it finishes.
 	yield return new WaitForSeconds(1f);
 	attacked = false;
}
}
