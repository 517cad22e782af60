/*
 * Steers this Rigidbody2D toward a target point every physics step. FixedUpdate counts down
 * timeforstrategy and calls ChangeStrategy when it runs out. StartRotation can force strategy 3
 * from outside. Each strategy writes rectcenter, and the shared tail turns the offset to it into a
 * capped velocity. Arena bounds come from the Game component on the main camera.
 */
using UnityEngine;

public class AIscript : MonoBehaviour
{
		public Camera maincam;
		private Rect aimRect;
		private float rectwidth = 0.5f;
		private float rectheight = 0.5f;
		private float maxspeed = 4f;
		private Vector2 rectcenter;
		/// <summary>
		/// Strategy 0 roams the arena, 1 and 2 place the body relative to PlayersHead, and 3
		/// orbits; any other value targets the current position.
		/// </summary>
		private int strategy=-1;
		private float timeforstrategy=2f;
		public RagdollController controller;
		public GameObject body;
		private Vector2 dif;
		private int timesinrow = 0;
		public GameObject PlayersHead;
		private int direction;

		void Start ()
		{
				rectcenter = this.gameObject.transform.position;
				// aimRect is a rectwidth by rectheight box centred on rectcenter; only strategy 0
				// reads it, treating being inside it as arrival.
				aimRect = new Rect(this.gameObject.transform.position.x-rectwidth*0.5f, this.gameObject.transform.position.y-rectheight*0.5f,rectwidth,rectheight);
				// Integer Random.Range excludes its upper bound, so the first strategy is 1 or 2.
				strategy = Random.Range (1, 3);
				timeforstrategy = 2f;
		maincam = Camera.main;
		}
		public void ChangeStrategy ()
		{
				int strat = Random.Range (1, 3);
				// Strategy 0 only comes from this reroll: after the same pick repeats twice, draws
				// from 0 to 2 continue until they differ from the current strategy.
				if (timesinrow >= 2)
						while (strat == strategy)
								strat = Random.Range (0, 3);
				if (strategy == strat) {
						timesinrow++;
				} else {
						timesinrow = 0;
				}
				strategy = strat;
				timeforstrategy = Random.Range (2f, 3f);
		}
		/// <summary>
		/// dir 0 means clockwise, 1 counter-clockwise, and any other value picks one at random.
		/// </summary>
		public void StartRotation (int dir)
	{
				strategy = 3;
		timeforstrategy = Random.Range (1f, 2f);
				if (dir > 1 || dir < 0)
						direction = Random.Range (0, 2);
				else
					direction = dir;
						if (direction == 0)
								Debug.Log ("clockwise");
						else
								Debug.Log ("ccw");
    
	}
		void Update ()
		{

				
		}
		void FixedUpdate ()
		{
				timeforstrategy = timeforstrategy - Time.fixedDeltaTime;	
				if (timeforstrategy <= 0)
						ChangeStrategy ();
				if (strategy == 0)
				{
						// A new random target is chosen once inside aimRect or almost stopped,
						// from the arena shrunk by 10% per side: x from 0 with width 10 gives 1 to
						// 9.
						if (aimRect.Contains (this.gameObject.transform.position) || gameObject.GetComponent<Rigidbody2D>().velocity.magnitude < 0.1) {
				rectcenter.x = Random.Range (Camera.main.GetComponent<Game> ().Arena.xMin + Camera.main.GetComponent<Game> ().Arena.width * 0.1f, Camera.main.GetComponent<Game> ().Arena.xMax - Camera.main.GetComponent<Game> ().Arena.width * 0.1f);
				rectcenter.y = Random.Range (Camera.main.GetComponent<Game> ().Arena.yMin + Camera.main.GetComponent<Game> ().Arena.height * 0.1f, Camera.main.GetComponent<Game> ().Arena.yMax - Camera.main.GetComponent<Game> ().Arena.height * 0.1f);
								aimRect.Set (rectcenter.x - rectwidth * 0.5f, rectcenter.y - rectheight * 0.5f, rectwidth, rectheight);
						}
				} else if (strategy == 1) {
						// Both on the left half: go to 75% width at the current height. This body
						// left, head right: keep x and take the vertical quarter opposite the
						// head.
						if (this.gameObject.transform.position.x < Camera.main.GetComponent<Game> ().Arena.center.x) {
								if (PlayersHead.transform.position.x < Camera.main.GetComponent<Game> ().Arena.center.x) {
					rectcenter.x = Camera.main.GetComponent<Game> ().Arena.xMin + Camera.main.GetComponent<Game> ().Arena.width * 0.75f;
										rectcenter.y = this.gameObject.transform.position.y;
								} else {
										rectcenter.x = this.gameObject.transform.position.x;

										if (PlayersHead.transform.position.y > Camera.main.GetComponent<Game> ().Arena.center.y) {
												rectcenter.y = Camera.main.GetComponent<Game> ().Arena.yMin + Camera.main.GetComponent<Game> ().Arena.height * 0.25f;
										} else {
					rectcenter.y = Camera.main.GetComponent<Game> ().Arena.yMin + Camera.main.GetComponent<Game> ().Arena.height * 0.75f;
										}
								}
						} else {
								// On the right with the head right, go to 25% width and the
								// quarter on this body's side of centre; with the head left, go to
								// 75% width opposite the head.
								if (PlayersHead.transform.position.x > Camera.main.GetComponent<Game> ().Arena.center.x) {
					rectcenter.x = Camera.main.GetComponent<Game> ().Arena.xMin + Camera.main.GetComponent<Game> ().Arena.width * 0.25f;
										if (this.gameObject.transform.position.y < Camera.main.GetComponent<Game> ().Arena.center.y) {
												rectcenter.y = Camera.main.GetComponent<Game> ().Arena.yMin + Camera.main.GetComponent<Game> ().Arena.height * 0.25f;
										} else {
						rectcenter.y = Camera.main.GetComponent<Game> ().Arena.yMin + Camera.main.GetComponent<Game> ().Arena.height * 0.75f;
										}
								} else {
					rectcenter.x = Camera.main.GetComponent<Game> ().Arena.xMin + Camera.main.GetComponent<Game> ().Arena.width * 0.75f;
										if (PlayersHead.transform.position.y > Camera.main.GetComponent<Game> ().Arena.center.y) {
												rectcenter.y = Camera.main.GetComponent<Game> ().Arena.yMin + Camera.main.GetComponent<Game> ().Arena.height * 0.25f;
										} else {
						rectcenter.y = Camera.main.GetComponent<Game> ().Arena.yMin + Camera.main.GetComponent<Game> ().Arena.height * 0.75f;
										}
								}
						}
						
			aimRect.Set (rectcenter.x - rectwidth * 0.5f, rectcenter.y - rectheight * 0.5f, rectwidth, rectheight);
				} else if (strategy == 2) {
						// Extends the offset from the head's sibling "body" to the head by 1.8
						// past the head: head (0,1), body (0,0) give (0,2.8).
						rectcenter = PlayersHead.transform.position + (PlayersHead.transform.position - PlayersHead.transform.parent.Find ("body").position)*1.8f;
						aimRect.Set (rectcenter.x - rectwidth * 0.5f, rectcenter.y - rectheight * 0.5f, rectwidth, rectheight);
				} else if (strategy == 3) {
				Vector2 tangent = new Vector2();
				Vector2 fromBody = new Vector2(this.gameObject.transform.position.x - body.transform.position.x, this.gameObject.transform.position.y -body.transform.position.y );
				// tangent is perpendicular to fromBody: clockwise for direction 0,
				// counter-clockwise otherwise.
				tangent.x = (fromBody.y > 0) == (direction == 0) ? 3f : -3f;
				tangent.y = -fromBody.x*tangent.x/fromBody.y;
				// Scales tangent to length 7. For example, fromBody (1,2) and direction 0 give
				// tangent (3,-1.5), which becomes about (6.26,-3.13).
				tangent = tangent*(7/tangent.magnitude);
				rectcenter.x = tangent.x + this.gameObject.transform.position.x + PlayersHead.gameObject.transform.position.x*2;
				rectcenter.y = tangent.y + this.gameObject.transform.position.y + PlayersHead.gameObject.transform.position.y*2;
				} else {
					rectcenter = this.gameObject.transform.position;
				}
				Vector3 target = rectcenter; //Vector3 to Vector2 to vector3
				// Gain 10: a target 0.3 units away asks for speed 3.
				Vector2 needVelocity = ((target - this.gameObject.transform.position)*10);
				float needSpeed = needVelocity.magnitude;
				// Caps at controller.maxSpeed keeping direction; with cap 4, a request of 8 is
				// halved.
				if (needSpeed > controller.maxSpeed) {
						needVelocity = needVelocity * (controller.maxSpeed / needSpeed);
				}
				GetComponent<Rigidbody2D> ().velocity = needVelocity;
				// Velocity is overwritten each step, then a fixed upward force of 230 is added.
				gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, 230f));
		
		}
}
