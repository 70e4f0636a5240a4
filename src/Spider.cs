using UnityEngine;

//the spider enemy flies to the left, and flies up and down between a bottom and a top height
//once it touches the bottom height, it flies up again until reaching the top height
//once it touches the top height, it flies down until reaching the bottom height
public class Spider : MonoBehaviour {

    //speed, how fast the spider flies to the left
    //up down speed, how fast the spider flies up and down
    public float speed;
	public float upDownSpeed;

	private bool isGoingDown;

	void Update () {
        //translate to the left
        transform.position -= speed * Time.deltaTime * Vector3.right;

        //flying up and down
        if (isGoingDown) {
			//flying down
			transform.position -= upDownSpeed * Time.deltaTime * Vector3.up;

            //once the height of the spider is less than or equal to the bottom height, fly upwards again
            if (transform.position.y <= 0) {
				isGoingDown = false;
			}
		}
		else {
			//flying up
			transform.position += upDownSpeed * Time.deltaTime * Vector3.up;

            //once the height of the spider is greater than or equal to the top height, fly downwards again
            if (transform.position.y >= 4) {

                isGoingDown = true;
			}
		}
	}
}
