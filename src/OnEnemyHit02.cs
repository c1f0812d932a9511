/*
 * Moves the enemy backwards and scores bullet hits: counter starts at 1, so the first bullet gives
 * 10 points and the second gives 20, plays death with dive queued after it, and destroys the
 * object after 12 seconds.
 */
using UnityEngine;

public class OnEnemyHit02 : MonoBehaviour {
	
	public Transform animal;
	public float speed;
	private int counter = 1;
	private int animChk = 1;

	void Start () {
		
	}
	
	void Update () {
		
		this.transform.Translate (Vector3.back*Time.deltaTime*speed);
		
		if (animChk == 1) {
			animChk = 0;
		}
		
	}
	
	void OnCollisionEnter(Collision col) {
		
		if (col.gameObject.name == "AS_Bullet(Clone)") {
			counter++;
			if(counter > 2 && counter < 4){
				animal.animation.Play("death");
				Invoke("destroyEnemy", 12);
				animal.animation.PlayQueued("dive");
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
