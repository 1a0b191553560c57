/*
 * Turns trigger hits into damage or pickups by tag, then hands the touched item back through its
 * parent's GameElement.CallDestroy.
 */
using UnityEngine;

public class PlayerHitScanner : MonoBehaviour
{
    public Player player;

   
    void OnTriggerEnter(Collider collider)
    {
		if(collider.gameObject.tag == "Enemy")
		{
			Debug.Log (" ENEMY ENMENY ENEME ");
			player.ApplyDamage(collider.transform.position);
			// The collider must sit under a parent that carries a GameElement. Hits with any other
			// tag are ignored.
			collider.transform.parent.GetComponent<GameElement>().CallDestroy();

		}
		else if(collider.gameObject.tag == "Clock")
		{
			player.AddClock(collider.transform.position);
			collider.transform.parent.GetComponent<GameElement>().CallDestroy();
			
		}
		else if(collider.gameObject.tag == "Coin")
		{
			player.AddCoin(collider.transform.position);
			collider.transform.parent.GetComponent<GameElement>().CallDestroy();
			
		}
		else if(collider.gameObject.tag == "Sack")
		{
			player.AddSack(collider.transform.position);
			collider.transform.parent.GetComponent<GameElement>().CallDestroy();
			
		}

    }
}
