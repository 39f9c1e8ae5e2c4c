using UnityEngine;
using UnityEngine.UI;
public class HealthBar : MonoBehaviour
{
	private float _playerHealth;
	public Image _greenBar;
	public float MaxHealth = 100;



	// Use this for initialization
	void Start ()
	{
		_playerHealth = MaxHealth;
	}
	
	// Update is called once per frame
	void Update ()
	{
		_playerHealth -= 0.5f * 60 * Time.deltaTime;	// 0.5 a frame at 60 frames a second, none while paused
		_greenBar.fillAmount = _playerHealth / MaxHealth;
	}


}
