using UnityEngine;

public class RainCoin : MonoBehaviour
{
	public float speed = 800f;
	public float topY = 640f;
	public float bottomY = -640f;
	public int halfWidth = 300;

	/// <summary>
	/// A tap's coin starts at one of the rain bases; isDirect (the items' rain) starts at a random
	/// x along the top.
	/// </summary>
	public void Make_Up (bool isDirect)
	{
		if (isDirect) {
			transform.localPosition = new Vector3 (Random.Range (-halfWidth, halfWidth), topY, 0);
		}
		else if (Random.Range (0, 2) == 0) {
			transform.localPosition = Inventory_Manager.instance.gameplay.raincoinBASE_1.transform.localPosition;
		}
		else {
			transform.localPosition = Inventory_Manager.instance.gameplay.raincoinBASE_2.transform.localPosition;
		}
	}

	// Falls until it passes the bottom, then goes back to the pool.
	void Update ()
	{
		Vector3 position = transform.localPosition;
		position.y -= speed * Time.deltaTime;
		transform.localPosition = position;
		if (position.y < bottomY) {
			gameObject.SetActive (false);
		}
	}
}
