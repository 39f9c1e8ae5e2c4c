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
		_playerHealth -= 0.5f;
		_greenBar.fillAmount = _playerHealth / MaxHealth;
	}


}
