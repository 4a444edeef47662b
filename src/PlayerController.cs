/*
 * Controls a 2D player that pushes left or right while the screen is held, choosing by which half
 * the pointer is on, and bounces whenever it lands. Update only samples input into move, and
 * FixedUpdate turns that into velocity. When the player is grounded, that velocity runs along the
 * current ground normal. Collision callbacks track that normal and parent the player to the
 * surface it stands on, so it rides along, except on surfaces tagged box or nam. They also store a
 * touched side wall in objCan so the player does not push into it. Triggers handle death, coins
 * and the finish, reporting to GameManagerDemo, and hoisinh restores the player at posHS.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public static PlayerController Instance;
	public float speed = 1;
	public CircleCollider2D boxPar;
	public GameObject objCan;
	Vector3 mouse;
	Animator animator;
	public Rigidbody2D rb;

	public Vector2 move;
	public Vector2 MoveDirection;
	public Transform posHS;
	public GameObject EatCoin;
	int countAttack;
	/// <summary>
	/// canJump, canMove and canDie start true in Start, are cleared together by OnDie and are set
	/// again by hoisinh.
	/// </summary>
	bool ground, canJump, canMove, canDie;

	private void Awake () {
		Instance = this;
		animator = GetComponent<Animator>();
	}

	void Start () {
		canJump = true;
		canMove = true;
		canDie = true;

	}


	void Update(){
		if (Input.GetMouseButton (0) && canMove) {
			// A press exactly on the midline counts as left.
			if (Input.mousePosition.x <= Screen.width/2) {
				move = new Vector2 (-1, 0);
			} else if(Input.mousePosition.x > Screen.width/2){
				move = new Vector2 (1, 0);
			}

		} else {
			move = new Vector2 (0, 0);
		}
	}


	void FixedUpdate () {
		MoveMent (move);
	}
		
	void MoveMent (Vector2 _move) {
		if (_move.x != 0) {
			if (objCan != null) {
				// With a wall stored in objCan, a push is applied only when the input sign differs
				// from the sign of the wall's x offset from the player. For example, a wall at +x
				// with input -1 gives differing signs, so the push goes through and objCan is
				// cleared.
				if (Mathf.Sign (_move.x) != Mathf.Sign (objCan.GetComponent<Collider2D> ().bounds.center.x - boxPar.bounds.center.x)) {
					if (ground) {
						// On ground the push follows the surface tangent (normal.y, -normal.x). On
						// flat ground with normal (0,1) and input 1, that gives (speed, 0). It is
						// scaled by smoothDeltaTime and added, so velocity builds over several
						// steps.
						rb.velocity += new Vector2 (_move.x * speed * MoveDirection.y, _move.x * speed * -MoveDirection.x) * Time.smoothDeltaTime;
					} else {
						rb.velocity += new Vector2 (_move.x * speed, 0) * Time.smoothDeltaTime;
					}

					objCan = null;
				}
			} else {
				if (ground) {
					rb.velocity += new Vector2 (_move.x * speed * MoveDirection.y, _move.x * speed * -MoveDirection.x) * Time.smoothDeltaTime;
				} else {
					rb.velocity += new Vector2 (_move.x * speed, 0) * Time.smoothDeltaTime;
				}
				

			}
		}
	}

	void OnDie(){
		AudioControl.Instance.OpenSound ("die");
		canJump = false;
		canMove = false;
		canDie = false;
		rb.velocity = Vector2.zero;
		transform.eulerAngles = Vector3.zero;
		this.gameObject.tag = "Untagged";
		animator.Play ("Die", 0, 0);

	}
	public void OutDie(){
		GameManagerDemo.Instance.LoseCall ();
	}
	public void hoisinh(){
		this.gameObject.SetActive (true);
		animator.Play ("Idle", 0, 0);
		this.gameObject.tag = "Player";
		this.transform.position = posHS.position;
		canJump = true;
		canMove = true;
		canDie = true;
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.enabled) {
			// Counts contacts whose top is at or below the player's feet, and side walls; other
			// hits from the side or above are ignored here.
			if (col.collider.bounds.max.y <= boxPar.bounds.min.y || Mathf.Abs (col.contacts [0].normal.x) == 1) {
				// A normal whose x is exactly ±1 marks a vertical wall, which is remembered in
				// objCan; any other qualifying contact counts as ground.
				if (Mathf.Abs (col.contacts [0].normal.x) != 1) {
					ground = true;
					// Landing sets speed to 5, replacing any inspector value.
					speed = 5;
					MoveDirection = col.contacts [0].normal;
					if (col.gameObject.tag != "box" && col.gameObject.tag != "nam") {
						this.transform.parent = col.transform;
					}
					if (canJump && col.gameObject.tag != "nam") {
						AudioControl.Instance.OpenSound ("jump");
						// While canJump is true, each landing replaces velocity with (0,5),
						// dropping horizontal speed, except on surfaces tagged nam.
						rb.velocity = new Vector2 (0, 5);
					}
				} else {
					objCan = col.gameObject;
				}

			}
		}
	}
	void OnCollisionStay2D(Collision2D col){
		if (col.enabled) {
			if (col.collider.bounds.max.y <= boxPar.bounds.min.y || Mathf.Abs (col.contacts [0].normal.x) == 1) {

				if (Mathf.Abs (col.contacts [0].normal.x) != 1) {
					MoveDirection = col.contacts [0].normal;
					if (col.gameObject.tag != "box" && col.gameObject.tag != "nam") {
						this.transform.parent = col.transform;
					}
					if (canJump && col.gameObject.tag != "nam") {
						// The bounce is applied again on every stay callback, without the jump
						// sound.
						rb.velocity = new Vector2 (0, 5);
					}
				} else {
					objCan = col.gameObject;
				}

			}
		}
	}
	void OnCollisionExit2D(Collision2D other){
		if (other.enabled) {
			// Only leaving the current parent surface clears ground, and the parent is left
			// unchanged while the player is inactive.
			if (other.transform == transform.parent && this.gameObject.activeInHierarchy) {
				transform.parent = null;
				ground = false;
			}
		}

		if (other.gameObject == objCan) {
			objCan = null;
		}

	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "bulletE") {
			Destroy (other.gameObject);
			if (canDie)
				OnDie ();
		}
		// Bullets and enemies kill only while canDie is true; a bullet is destroyed either way.
		if (other.gameObject.tag == "enemy" && canDie) {
			OnDie ();
		}
		if (other.gameObject.tag == "coin") {
			AudioControl.Instance.OpenSound ("eatStar");
			Destroy (other.gameObject);
			Instantiate (EatCoin,other.transform.position,other.transform.rotation);
		}
		if (other.gameObject.tag == "Finish") {
			GameManagerDemo.Instance.WinCall ();
			// Untagging the finish object stops it from calling WinCall a second time.
			other.gameObject.tag = "Untagged";
		}
	}
	void pGameOver(){
		GameManagerDemo.Instance.LoseCall ();
	}
}
