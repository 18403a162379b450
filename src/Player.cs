/*
 * Moves a rigidbody player along the x axis during the physics step, and keeps it on a fixed z
 * plane. On iPhone and Android it steers from accelerometer tilt; elsewhere it uses the Horizontal
 * and Vertical input axes. Movement stays off until PositionAtSpawnPoint places the player at the
 * object given to SetSpawnPoint, and StopMovement can switch it off again. Jump and the three
 * bouncer methods each overwrite one velocity component directly, and they share one cooldown
 * timer that limits how often the dust effect is spawned. Every frame the camera follows the
 * player's x.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public	GameObject	m_PFXDust;

	/// <summary>
	/// Minimum seconds between dust effects. The timer starts at 0.6, above this value, so the
	/// first jump or bounce spawns dust at once.
	/// </summary>
	private float		m_PFXDustCoolDown = 0.5f;
	private float		m_PFXDustCoolDownTimer = 0.6f;

	/// <summary>
	/// Jump sets this to true, and only SetJumped(false) clears it, so a second jump has to wait
	/// for that call.
	/// </summary>
	private	bool		m_jumped = false;
	/// <summary>
	/// Force applied each physics step while steering. m_speedHozMax caps the x speed up to which
	/// this force can still add speed in the current direction.
	/// </summary>
	private float		m_speedHoz = 50f;
	private float		m_speedHozMax = 25f;
	/// <summary>
	/// Force applied against the current x motion when there is no steering input.
	/// </summary>
	private float		m_speedSlowDown = 20f;
	
	private float		m_speedJump = 45f;
	/// <summary>
	/// Speed written by the bouncer methods, either upward or along x. SetBounceSpeed changes it.
	/// </summary>
	private float		m_speedBounce = 85f;

	private	float		m_previousVelY = 0f;
	
	private float		m_accelerometerPosY = 0f;
	
	public GameObject	m_camera	= null;

	public GameObject	m_spawnPos	= null;
	
	public GameObject	m_audioBounce	= null;
	
	/// <summary>
	/// Starts true, so input is ignored until PositionAtSpawnPoint clears it.
	/// </summary>
	private	bool		m_stopMovement	= true;
	
	/// <summary>
	/// z coordinate written back every physics step, which holds the player on one plane.
	/// </summary>
	public float		m_constPosZ		= 36.0642f;
	

	public void SetBounceSpeed(float a_speed)
	{
		m_speedBounce = a_speed;
	}
	
	public void SetJumped( bool a_value )
	{
		m_jumped = a_value;
	}

	public bool IsJumping()
	{
		return m_jumped;
	}

	// Use this for initialization
	void Start () 
	{
		// Sets gravity for the whole scene, not only this body, to 100 units per second squared
		// downward.
		Physics.gravity = new Vector3(0f, -100f, 0f);
		if ( Application.platform == RuntimePlatform.IPhonePlayer )
		{
		}

		if ( m_audioBounce )
		{
			// Replaces the prefab reference with a copy in the scene, so later Play calls act on
			// that copy.
			m_audioBounce = Instantiate( m_audioBounce ) as GameObject;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( m_camera )
		{
			// Only x is followed; the camera keeps its own y and z.
			m_camera.transform.position = new Vector3( transform.position.x, m_camera.transform.position.y, m_camera.transform.position.z );
		}
	}

	void FixedUpdate()
	{
		if ( !m_stopMovement )
		{
			// Mobile path: the device's y acceleration steers. This path never calls Jump.
			if ( Application.platform == RuntimePlatform.IPhonePlayer
				|| Application.platform == RuntimePlatform.Android )
			{
				float hozAccelerationValue		= m_speedHoz;
			
				m_accelerometerPosY	= Input.acceleration.y;
				// Dead zone: any tilt from -0.06 to 0.06 counts as no input and falls through to
				// the slow-down branch.
				if( m_accelerometerPosY >= 0.06f || m_accelerometerPosY <= -0.06f )
				{
					// Once the player tilts, a tutorial status above 1 is lowered to 1.
					if ( GameObject.FindWithTag("Scripts").GetComponent<InGameGUI>().m_tutorialStatus > 1 )
					{
						GameObject.FindWithTag("Scripts").GetComponent<InGameGUI>().m_tutorialStatus = 1;
					}
					// In landscape-left, positive y tilt pushes toward negative x. In any other
					// orientation, negative y tilt does.
					if( iPhoneSettings.screenOrientation == iPhoneScreenOrientation.LandscapeLeft )
					{
						if ( m_accelerometerPosY > 0f )
						{
							hozAccelerationValue = -hozAccelerationValue;
						}
						
						// Force against the current motion is applied even above the cap, so
						// braking is never blocked. Force along the motion is added only while the
						// x speed is under m_speedHozMax. Example: at vx 30 with the cap at 25,
						// tilting forward adds nothing, but tilting back still brakes.
						if ( rigidbody.velocity.x > 0f && m_accelerometerPosY > 0f )
						{
							rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
						}
						else if ( rigidbody.velocity.x < 0f && m_accelerometerPosY < 0f )
						{
							rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
						}
						else if ( rigidbody.velocity.x > -m_speedHozMax )
						{
							if ( rigidbody.velocity.x < m_speedHozMax )
							{
								rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
							}
						}
					}
					else
					{
						if ( m_accelerometerPosY < 0f )
						{
							hozAccelerationValue = -hozAccelerationValue;
						}
						
						// Same cap rule as the landscape-left branch, with the tilt sign reversed.
						if ( rigidbody.velocity.x > 0f && m_accelerometerPosY < 0f )
						{
							rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
						}
						else if ( rigidbody.velocity.x < 0f && m_accelerometerPosY > 0f )
						{
							rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
						}
						else if ( rigidbody.velocity.x > -m_speedHozMax )
						{
							if ( rigidbody.velocity.x < m_speedHozMax )
							{
								rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
							}
						}

					}
				}
				else if ( rigidbody.velocity.x != 0f )
				{
					// With no tilt, m_speedSlowDown pushes against whichever way the player is
					// moving along x.
					if ( rigidbody.velocity.x < 0f )
					{
						rigidbody.AddForce( new Vector3( m_speedSlowDown, 0f, 0f ) );
						
						// Dont Pass velocity from negtive to positive, simulate sudden friction
						if ( rigidbody.velocity.x > 0f )
						{
							rigidbody.velocity = new Vector3( 0f, rigidbody.velocity.y, rigidbody.velocity.z );
						}
					}
					else
					{
						rigidbody.AddForce( new Vector3( -m_speedSlowDown, 0f, 0f ) );
						
						// Dont Pass velocity from negtive to positive, simulate sudden friction
						if ( rigidbody.velocity.x < 0f )
						{
							rigidbody.velocity = new Vector3( 0f, rigidbody.velocity.y, rigidbody.velocity.z );
						}
					}
				}
			}
			else // pc
			{
				// PC path: any nonzero Horizontal axis steers and sets the tutorial status to 0.
				if ( Input.GetAxis("Horizontal") != 0f )
				{
					GameObject.FindWithTag("Scripts").GetComponent<InGameGUI>().m_tutorialStatus = 0;
				
					float hozAccelerationValue		= m_speedHoz;
				
					if ( Input.GetAxis("Horizontal") < 0f )
					{
						hozAccelerationValue = -hozAccelerationValue;
					}
					
					// Same rule as the tilt path: input against the motion always brakes, and
					// input along the motion adds force only under the speed cap.
					if ( rigidbody.velocity.x > 0f && Input.GetAxis("Horizontal") < 0f )
					{
						rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
					}
					else if ( rigidbody.velocity.x < 0f && Input.GetAxis("Horizontal") > 0f )
					{
						rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
					}
					else if ( rigidbody.velocity.x > -m_speedHozMax )
					{
						if ( rigidbody.velocity.x < m_speedHozMax )
						{
							rigidbody.AddForce( new Vector3( hozAccelerationValue, 0f, 0f ) );
						}
					}
					
				}
				else if ( rigidbody.velocity.x != 0f )
				{
					// With no horizontal input, the player is slowed against its current x motion.
					if ( rigidbody.velocity.x < 0f )
					{
						rigidbody.AddForce( new Vector3( m_speedSlowDown, 0f, 0f ) );

						// Dont Pass velocity from negtive to positive, simulate sudden friction
						if ( rigidbody.velocity.x > 0f )
						{
							rigidbody.velocity = new Vector3( 0f, rigidbody.velocity.y, rigidbody.velocity.z );
						}
					}
					else
					{
						rigidbody.AddForce( new Vector3( -m_speedSlowDown, 0f, 0f ) );

						// Dont Pass velocity from negtive to positive, simulate sudden friction
						if ( rigidbody.velocity.x < 0f )
						{
							rigidbody.velocity = new Vector3( 0f, rigidbody.velocity.y, rigidbody.velocity.z );
						}
					}
				}

				// Press key to Jump (XBox Controller, PS3 Controller, Keyboard W and Mouse Scroll Up )
				if ( Input.GetAxis("Vertical") > 0f && !m_jumped )
				{
					Jump();
				}
				

				if( Input.GetMouseButton(0) )
				{
				}	
				if ( Input.GetMouseButtonDown(1) )
				{
				}

			}
		}
		
		// This runs even while movement is stopped, so z stays pinned and the dust cooldown keeps
		// counting.
		transform.position		= new Vector3( transform.position.x, transform.position.y, m_constPosZ );
		m_previousVelY			= rigidbody.velocity.y;
		
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so this counts physics time in
		// seconds.
		m_PFXDustCoolDownTimer += ( 1f * Time.deltaTime );
	}
	
	/// <summary>
	/// Sets y velocity to m_speedJump outright instead of adding force, so the jump does not depend
	/// on the current fall speed. It does nothing while already jumping or while movement is
	/// stopped.
	/// </summary>
	public void Jump()
	{
		if ( !m_jumped && !m_stopMovement )
		{
			// Any tutorial status above 0 is cleared by the first jump.
			if ( GameObject.FindWithTag("Scripts").GetComponent<InGameGUI>().m_tutorialStatus > 0 )
			{
				GameObject.FindWithTag("Scripts").GetComponent<InGameGUI>().m_tutorialStatus = 0;
			}
			
			rigidbody.velocity = new Vector3( rigidbody.velocity.x, m_speedJump, rigidbody.velocity.z );
			m_jumped = true;
			
			if ( m_PFXDust && m_PFXDustCoolDownTimer > m_PFXDustCoolDown )
			{
				// The dust appears two units below the player's position.
				Instantiate( m_PFXDust, new Vector3(transform.position.x, transform.position.y - 2, transform.position.z), transform.rotation );
				m_PFXDustCoolDownTimer = 0f;
			}
			
			// The bounce sound is not restarted while it is already playing.
			if ( m_audioBounce && !m_audioBounce.audio.isPlaying )
			{
				m_audioBounce.audio.Play();
			}
		}

	}

	/// <summary>
	/// Does nothing if no spawn object is set. Otherwise it zeroes velocity, moves the player to
	/// the spawn position and re-enables movement; this is what first lets input work after Start.
	/// </summary>
	public void PositionAtSpawnPoint()
	{
		if ( m_spawnPos )
		{
			rigidbody.velocity = new Vector3( 0f, 0f, 0f );
			
			transform.position = new Vector3( m_spawnPos.transform.position.x, m_spawnPos.transform.position.y, m_spawnPos.transform.position.z );
			
			StopMovement( false );
		}
	}

	public void SetSpawnPoint( GameObject a_object )
	{
		m_spawnPos = a_object;
	}

	public void StopMovement( bool a_value )
	{
		m_stopMovement = a_value;
	}

	public void BouncerHit()
	{
		// Unlike Jump, the bouncer methods ignore m_jumped and m_stopMovement and leave m_jumped
		// unchanged.
		rigidbody.velocity = new Vector3( rigidbody.velocity.x, m_speedBounce, rigidbody.velocity.z );
		
		if ( m_PFXDust && m_PFXDustCoolDownTimer > m_PFXDustCoolDown )
		{
			Instantiate( m_PFXDust, new Vector3(transform.position.x, transform.position.y - 2, transform.position.z), transform.rotation );
			m_PFXDustCoolDownTimer = 0f;
		}
	}

	public void BouncerHitForwards()
	{
		// Pushes toward positive x at the bounce speed and keeps the y velocity. The dust spawns
		// two units to the negative-x side.
		rigidbody.velocity = new Vector3( m_speedBounce, rigidbody.velocity.y, rigidbody.velocity.z );
		
		if ( m_PFXDust && m_PFXDustCoolDownTimer > m_PFXDustCoolDown )
		{
			Instantiate( m_PFXDust, new Vector3(transform.position.x - 2, transform.position.y, transform.position.z), transform.rotation );
			m_PFXDustCoolDownTimer = 0f;
		}
	}

	public void BouncerHitBackwards()
	{
		// Mirror of BouncerHitForwards: pushes toward negative x, with the dust two units to the
		// positive-x side.
		rigidbody.velocity = new Vector3( -m_speedBounce, rigidbody.velocity.y, rigidbody.velocity.z );
		
		if ( m_PFXDust && m_PFXDustCoolDownTimer > m_PFXDustCoolDown )
		{
			Instantiate( m_PFXDust, new Vector3(transform.position.x + 2, transform.position.y, transform.position.z), transform.rotation );
			m_PFXDustCoolDownTimer = 0f;
		}
	}
}
