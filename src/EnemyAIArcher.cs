using UnityEngine;

/**
* Attach this script to a 3D object so enemy can move towards, shoot and behave properly
* This script requires 'CharacterMotor' and 'DealDamage' scripts to work properly
*/
[RequireComponent (typeof(CharacterMotor))]
[RequireComponent (typeof(DealDamage))]
public class EnemyAIArcher : MonoBehaviour {

	/**
	* Enemy moving, manage acceleration and deceleration
	*/
	public float acceleration = 35;
	public float deceleration = 8;
	
	/**
	* Enemy rotation speed 
	*/
	public float rotateSpeed = 0.7f;
	
	/**
	* Limiter for enemy movement
	*/
	public float speedLimit = 10;
	
	/**
	* Sound that will be played when enemy is bounced on by 'Player' object
	*/
	public AudioClip bounceSound;
	
	/**
	* Power and direction of enemy's bounce it will apply to 'Player' object, when enemy and 'Player' collide
	*/
	public Vector3 bounceForce = new Vector3(0,13,0);
	
	/**
	* Force and Direction of enemy push to 'Player' object, when they collide
	*/
	public  float pushForce = 10.0f;
	public float pushHeight = 7.0f;
	
	/**
	* Bounds that will detect if 'Player' is near, so enemy can chase and attack him.
	* If there is no choice 'sightBounds' will need to be set as the whole scene, which is quite a drain of resources
	*/
	public GameObject sightBounds;
	
	/**
	* Same as 'sightBounds' but this bounds will detect when 'Player' is in range for attacking and start playing 'Attack' animation
	*/
	public GameObject attackBounds;
	
	/**
	* Damage value of 'Enemy' object when he hits 'Player'
	*/
	public int attackDmg = 1;
	
	/**
	* Makes possible for Enemy to chase 'Player', use it to prevent enemy from chasing, by setting it to false
	*/
	public bool chase = true;
	
	/**
	* Setting this to 'true' means enemy will ignore movement on 'Y' axis, by removing 'Y' axis from rotation and optimizing to chase on 'X' and 'Z' axes
	* If all this is set to 'false', enemy will be able to chase 'Player' anywhere
	*/
	public bool ignoreY = true;
	
	/**
	* Sets the distance between enemy and Player that will make enemy stop chasing
	*/
	public float chaseStopDistance = 0.7f;
	
	/**
	* If you're using a 'Animator' manager script set it here and manage animations appropriately on its 'UpdateAnimations' function
	*/
	public Animator animatorController;

	/**
	* If you're using a 'MoveToPoints' script to move enemy over points, set it here to disable to a script when chase player
	*/
	public MoveToPoints moveToPointsScript;

	private TriggerParent sightTrigger;
	private TriggerParent attackTrigger;
	
	private PlayerMove playerMove;
	
	private CharacterMotor characterMotor;	
	private DealDamage dealDamage;

	public GameObject shotItem;
	public float lapsedShot			=1;
	private float aTimeShot;
	public bool dontFollow=false;
	

	/**
	* Function to warn if something is not attached correctly
	*/
	void Awake () {
		characterMotor = gameObject.GetComponent<CharacterMotor>();
		dealDamage = gameObject.GetComponent<DealDamage>();
		
		// The tag is forced to Enemy because other code can look enemies up by it.
		if (tag != "Enemy"){
			tag = "Enemy";
			Debug.LogWarning("'EnemyAI' script attached to object without 'Enemy' tag, it has been assign automatically", transform);
		}
		
		if (sightBounds){
			sightTrigger = sightBounds.GetComponent<TriggerParent>();
			if (!sightTrigger){
				Debug.LogError("'TriggerParent' script needs attaching to enemy 'SightBounds'", sightBounds);
			}
		}if (!sightBounds){
			Debug.LogWarning("Assign a trigger with 'TriggerParent' script attached, to 'SightBounds' or enemy will not be able to see", transform);
		}
		
		if (attackBounds){
			attackTrigger = attackBounds.GetComponent<TriggerParent>();
			if (!attackTrigger){
				Debug.LogError("'TriggerParent' script needs attaching to enemy 'attackBounds'", attackBounds);
			}
		}if (!attackBounds){
			Debug.LogWarning("Assign a trigger with 'TriggerParent' script attached, to 'AttackBounds' or enemy will not be able to attack", transform);
			
			
		}
	}

	/**
	* Mostly AI controlling functions, like if detects 'Player', shoot,move etc
	*/
	void Update () {	
		// Chasing needs a sight trigger that is touching something and has a hit object. Otherwise
		// the enemy goes back to its MoveToPoints patrol, if one is set.
		if (sightTrigger && sightTrigger.colliding && chase && sightTrigger.hitObject){
			// Inside attack range, or with dontFollow set, the enemy only turns to face the
			// target. It keeps its distance and shoots instead of closing in.
			if ((attackTrigger && attackTrigger.colliding) || dontFollow){
				characterMotor.RotateToDirection(sightTrigger.hitObject.transform.position, acceleration, ignoreY);
			}else{
				characterMotor.MoveTo(sightTrigger.hitObject.transform.position, acceleration, chaseStopDistance, ignoreY);
			}
			if (animatorController){
				animatorController.SetBool("Moving",true);							
			}	
			// Patrol is disabled while chasing so the two scripts do not fight over movement.
			if (moveToPointsScript){
				moveToPointsScript.enabled = false;
			}
		}else{
			if (animatorController){
				animatorController.SetBool("Moving",false);
			}
			if (moveToPointsScript){
				moveToPointsScript.enabled = true;
			}
		}
	
		if (attackTrigger && attackTrigger.colliding){
		
			// Shots fire at most once every lapsedShot seconds. aTimeShot starts at 0, so the
			// first shot comes once Time.time reaches lapsedShot.
			if ((Time.time-aTimeShot)>=lapsedShot){	
				aTimeShot = Time.time;
				// The projectile spawns at the enemy's position and facing, so it travels wherever
				// the enemy was turned at that moment.
				Instantiate(shotItem,transform.position,transform.rotation);
				if (animatorController){
					animatorController.SetBool("Attacking",true);
				}
			}
		}else if (animatorController){
			animatorController.SetBool("Attacking",false);
		}
	}
	
	/**
	* Handles 'CharacterMotor' functions
	*/
	void FixedUpdate () {
		// Speed limiting and facing run in FixedUpdate to stay in step with physics.
		characterMotor.ManageSpeed(deceleration, speedLimit, ignoreY);
		characterMotor.RotateToVelocity(rotateSpeed, ignoreY);
	}
	
	/**
	* Called when `Player` object jumps over enemy, and activates bounce
	*/
	public void BouncedOn(){
		
		// The player reference is looked up lazily on the first bounce and then reused.
		if (!playerMove){
			playerMove = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMove>();
		}
		
		if (bounceSound){
			AudioSource.PlayClipAtPoint(bounceSound, transform.position);
		}
		
		if (playerMove){
			// The bounce grows with the player's onEnemyBounce. For example, a value of 2 adds
			// (0,3,0), giving (0,16,0) with the default bounceForce.
			Vector3 extraBounce = new Vector3(0,1.5f,0)*playerMove.onEnemyBounce;
			playerMove.Jump(bounceForce + extraBounce);
		}else{
			Debug.LogWarning("'Player' tagged object landed on enemy, but without playerMove script attached, is unable to bounce");
		}
	}

}
