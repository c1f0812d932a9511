/*
 * Moves the enemy backwards at speed units per second and scores bullet hits: the first adds 10,
 * the second plays the dive, adds 20, updates the SceneMenu counters and destroys the object 4
 * seconds later.
 */
using UnityEngine;

public class OnEnemyHit : MonoBehaviour {

	public Transform animal;
	public float speed;
	private int counter = 1;
	private int animChk = 1;

	void Start () {

	}

	void Update () {

		this.transform.Translate (Vector3.back*Time.deltaTime*speed);

		if (animChk == 1) {
			Invoke("AnimPlay", 3);
			animChk = 0;
		}

	}

	void OnCollisionEnter(Collision col) {

		if (col.gameObject.name == "AS_Bullet(Clone)") {
			counter++;
			if(counter > 2 && counter < 4){
				animal.animation.Play("dive");
				Invoke("destroyEnemy", 4);
				SceneMenu.enemyChk = 1;
				SceneMenu.deadEnemy+=1;
				SceneMenu.score+=20;
			}else if(counter <=2){
				SceneMenu.score+=10;
			}
		}
	}

	void destroyEnemy(){
		Destroy(this.gameObject);
	}

	void AnimPlay(){
		animal.animation.Play("dive");
		Invoke ("Reset", 8);
		animChk = 1;
	}

}
