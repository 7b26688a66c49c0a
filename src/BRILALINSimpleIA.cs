using UnityEngine;

public class BRILALINSimpleIA : MonoBehaviour {
	//Object spawned when die
	public GameObject DeadBody;
	public GameObject SplatHit;
	//point for ray cast detection
	public Transform IAHead;
	public Transform Avatar;
	//Speed of AI Walk
	public float MoveSpeed = 5;
	
	public float TimeBeforeHitAgain = 1;
	
	//IA numbers of Life
	public int IAHealth = 15;
	
	//IA distance to detect the player
	public float IADistanceDetection = 10;
	public float IAHitDistance = 1.5f;
	
	private Vector3 targetVelocity = new Vector3(); 
	private float inputModifyFactor;
	private Vector2 InputCommand;
	
	//Time before the AI can hit again
	private float TBHA;
	
	public Transform Player;
	private Vector3 OldPlayerPosition;
	
	private bool playerInAim;
	
	// Use this for initialization
	void Start () {
		Player = GameObject.Find("Player").transform;
		// Starting at its own position gives zero distance, so the enemy stands idle until it
		// first sees the player.
		OldPlayerPosition = transform.position;
	}
	
	//Main fonction call every frame
	void Update () { 
		IAControl();
		AIMove();
		//AI process
		
		transform.position += targetVelocity * MoveSpeed * Time.smoothDeltaTime;
		
		//Gravity
		rigidbody.AddForce(transform.up * -rigidbody.mass * Time.smoothDeltaTime, ForceMode.VelocityChange);
		
		AvatarAnimation();
		
		//Decrease Time Before hit again, is is more than 0
		if(TBHA > 0){
			TBHA-=Time.deltaTime;
		}else if(TBHA<0){
			// Clamped to exactly zero because Hit only accepts damage when TBHA equals zero.
			TBHA=0;
		}		    
	}
	
	private void IAControl(){
		
		if(Player && Vector3.Distance(Player.position, transform.position) < IADistanceDetection){
			//Ray cast
			RaycastHit hit=new RaycastHit();
			Physics.Raycast(IAHead.position, Player.position-transform.position, out hit,IADistanceDetection);
			Debug.DrawLine(IAHead.position, hit.point, Color.red);
			//if we detect the player , we run towards him
			if(hit.collider==Player.collider){
				// Height is flattened to the enemy's own, so turning stays level and distance
				// ignores height.
				OldPlayerPosition = new Vector3(Player.position.x, transform.position.y, Player.position.z);
				playerInAim = true;
			}else{
				playerInAim = false;
			}
		}else{
				playerInAim = false;
		}
		
		
		//Control if the IA has to hit or if he has to turn or move
		if(Vector3.Distance(OldPlayerPosition, transform.position) > IAHitDistance){
			// It keeps walking to the last seen spot even after losing sight.
			AIRotate();
			InputCommand = new Vector2(0, 1);
		}else{
			// Strikes only while the player is visible; reaching the spot without sight leaves it
			// idle.
			if(playerInAim){
				AIRotate();
				ProxyHit();
			}
			InputCommand = new Vector2(0, 0);
		}
		
	}
	
	private void AIMove()
	{
		//Calculate the moving direction depending on the AI input
		targetVelocity = transform.TransformDirection(new Vector3(0,0,InputCommand.y));
	}
	
	private void AIRotate(){
		
		Quaternion targetRotation = Quaternion.LookRotation(OldPlayerPosition -transform.position, transform.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.smoothDeltaTime * 5);
	}
	
	private void ProxyHit(){
		if(Player){
			Player.SendMessage("Hit", 2, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void Hit(int power){
			// Hits arriving within TimeBeforeHitAgain seconds of the last accepted one are
			// ignored.
			if(TBHA == 0){
			    IAHealth-=power;
				TBHA = TimeBeforeHitAgain;
			
			}
			if(IAHealth<=0){
				Instantiate(DeadBody, transform.position, transform.rotation);
				Destroy(gameObject);
			}
	}
	
	void OnDrawGizmos () {
		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere (transform.TransformPoint(new Vector3 (0, 0, 0.25f)), 0.25f); 
	}
	
	private void AvatarAnimation()
	{
		if(InputCommand.magnitude == 0){
			Avatar.animation.CrossFade("PIdle2Shoot");
		}else{
			// Walk animation speed follows forward input, so 1 while walking.
			Avatar.animation["PWalk2W"].speed = InputCommand.y;
			Avatar.animation.CrossFade("PWalk2W");
		}
			
	}
	
	
}
