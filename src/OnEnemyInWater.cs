/*
 * Controls an enemy that starts still, takes off when first shot and is killed by a second hit.
 * moveChk gates forward movement in Update, fly stays true until the kill, and inWater is set on
 * touching the Lake.
 */
using UnityEngine;

public class OnEnemyInWater : MonoBehaviour {

	public Transform animal;
	public float speed;
	private int counter;
	private int moveChk;
	private bool fly;
	private bool inWater;

	void Start () {
		fly = true;
		inWater = false;
	}

	void Update () {

		if (moveChk == 1) {
			this.transform.Translate (Vector3.forward*Time.deltaTime*speed);
		}
	}

	void OnCollisionEnter(Collision col) {
		if (col.gameObject.name == "AS_Bullet(Clone)") {
			counter++;
			if(counter > 1){
				if(fly){
					moveChk = 0;
					animal.animation.Stop();
					animal.animation.Play("FallingToHitTheFloor");
					// Only an enemy already in the water has its collider disabled and is
					// destroyed 3 seconds later.
					if(inWater){
						animal.collider.enabled = false;
						Invoke("destroyEnemy",3);
					}
					SceneMenu.enemyChk = 1;
					SceneMenu.deadEnemy+=1;
					SceneMenu.score+=20;
					Invoke ("stopAnim", .25f);
					fly = false;
				}
			}else{
				moveChk = 0;
				SceneMenu.score+=10;
				animal.animation.Stop();
				animal.animation.Play("fly");
				// Movement resumes after half a second, but only if the enemy was not killed in
				// the meantime.
				Invoke ("onEnemyFly", .5f);
				if(counter == 1){
					speed = speed * 1f;
				}
			}
		}

		if (col.gameObject.name == "Lake") {
			animal.animation.Play("swim");
			inWater = true;
		}

	}

	void destroyEnemy(){
		Destroy(this.gameObject);
	}

	void stopAnim(){
		animal.animation.Stop ();
	}

	void onEnemyFly(){
		if (fly) {
			moveChk = 1;
			animal.animation.Stop ();
			animal.animation.Play("fly");
		}
	}

}
