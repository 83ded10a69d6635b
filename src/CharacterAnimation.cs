/*
 * Animates a customer portrait by swapping its Image sprite every 0.2 seconds, starting after 0.5
 * seconds. Happy, Normal or Angry frames are chosen from the fill amount of the second child's
 * Image, and frame numbers run 1 to 10 and back.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterAnimation : MonoBehaviour {

	int SpriteIndex = 1;
	bool PlayForward = true;
	void Start () 
	{
		InvokeRepeating("AnimationPlay" , 0.5f,0.2f);
	}
	
	void AnimationPlay()
	{
		if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.6f)
		{
			gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/CHaracter_" + StaticVariables.RandomCustomer+"/Happy/"+ SpriteIndex);
		}
		else if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.2f &&  gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount < 0.6f)
		{
			gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/CHaracter_" + StaticVariables.RandomCustomer+"/Normal/"+ SpriteIndex);
		}
		else if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount > 0.05f)
		{
			gameObject.transform.GetChild(1).GetComponent<Image>().color = Color.red;
			gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/CHaracter_" + StaticVariables.RandomCustomer+"/Angry/"+ SpriteIndex);
		}

		if(PlayForward)
		{
			SpriteIndex++;
		}
		else
		{
			SpriteIndex--;
		}

		if(SpriteIndex == 10)
		{
			PlayForward = false;
		}
		else if(SpriteIndex == 1)
		{
			PlayForward = true;
		}
	}

	void StopAnim()
	{
		CancelInvoke("AnimationPlay");
	}
	void Update () 
	{
	}
}
