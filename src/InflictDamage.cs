using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
[RequireComponent (typeof (Rigidbody2D))]
[RequireComponent (typeof (Transform))]

public class InflictDamage : MonoBehaviour  
{
	
	/// <summary>
	/// Set to zero on each trigger entry so every new contact starts a full damage cycle.
	/// </summary>
	public float currentWaitTime;
	public float totalWaitTime = 2;

	private Movement moveScript;

	private CharacterStatus playerStatus;
	private CharacterStatus enemyStatus;
	private BuildingStatus bStatus;
	private PlagueKnightAI pKAI;

	//Animator variables
	public Animator m_Anim;

	private bool isAttacking;

	public bool isCollision = false;

	private float attackStrength = 10f;

	// Use this for initialization
	void Start () 
	{
		moveScript = GetComponent<Movement>();
		m_Anim = GetComponentInChildren<Animator>();
		playerStatus = GetComponent<CharacterStatus>();
		attackStrength = playerStatus.attackStrength;
		if(this.gameObject.tag == "EnemyCharacter"){
			pKAI = this.gameObject.GetComponent<PlagueKnightAI>();
		}
	}



	/// <summary>
	/// A player and an enemy that touch face each other, start the attack animation, and stop
	/// moving.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D coll)
	{
		//Reset the current wait time so the damage cycle is the proper one. Then can move on to the attack animation.
		currentWaitTime = 0.0f;
		
		//if your a player, and you collide with a enemy, attack the enemy
		if (coll.gameObject.tag == "EnemyCharacter" && gameObject.tag == "PlayerCharacter"
		    ||  coll.gameObject.tag == "PlayerCharacter" && gameObject.tag == "EnemyCharacter")
		{
			enemyStatus =  coll.gameObject.GetComponent<CharacterStatus>();
			
			m_Anim = gameObject.GetComponentInChildren<Animator>();
			SetIsAttacking (true);
			m_Anim.SetBool ("isAttacking", IsAttacking ());

			float AngleRad = Mathf.Atan2(coll.transform.position.y - transform.position.y, coll.transform.position.x - transform.position.x);
			// Get Angle in Degrees
			float AngleDeg = (180 / Mathf.PI) * AngleRad;
			
			// The sprite faces up, so 90° is taken from the atan2 angle measured from the x axis;
			// for a target straight above, 90° − 90° = 0 gives no rotation.
			transform.rotation = Quaternion.Euler(0,0,AngleDeg - 90);

			if(moveScript != null)
				moveScript.SetISMoving(false);

			if(pKAI != null)
				pKAI.isMoving = false;
		}
	}


	private void OnCollisionEnter2D(Collision2D coll)
	{

		//if your a enemy, and you collide with a building, attack the building!
		if (coll.gameObject.tag == "Building" && gameObject.tag == "EnemyCharacter" ) 
		{
			// A knight only attacks the silo when the silo is its target; bumping into it any
			// other time just stops the attack.
			if (coll.gameObject.name == "Villager_Silo" && (gameObject.GetComponent<PlagueKnightAI>().target.name != "Villager_Silo"))
			{
				SetIsAttacking (false);
				
				if(m_Anim != null)
				{
					m_Anim.SetBool ("isAttacking", IsAttacking ());
				}
			
				return;
			}

			bStatus =  coll.gameObject.GetComponent<BuildingStatus>();
			
			m_Anim = gameObject.GetComponentInChildren<Animator>();
			
			playerStatus = gameObject.GetComponent<CharacterStatus>();

            // If the enemy is dead, don't let them attack dead buildings
            if (playerStatus.isDead)
            {
                SetIsAttacking(false);

                if (m_Anim != null)
                {
                    m_Anim.SetBool("isAttacking", IsAttacking());
                }

                return;
            }

			// Only the animator is set here; the isAttacking flag itself is set in
			// OnCollisionStay2D.
			m_Anim.SetBool ("isAttacking", true);

			if(pKAI != null)
				pKAI.isMoving = false;
		}
		else if(gameObject.tag == "EnemyCharacter")
		{
			pKAI.isMoving = true;
		}
	}

	private void OnTriggerStay2D(Collider2D coll)
	{
		//if your a player and your standing near or on a enemy, get prepared to attack and pass player status

		if (coll.gameObject.tag == "EnemyCharacter" && gameObject.tag == "PlayerCharacter"
		    ||  coll.gameObject.tag == "PlayerCharacter" && gameObject.tag == "EnemyCharacter")
		{
			//Attack, show attack animation, movement will get messed up, pause it so the user can see what is happening!
			enemyStatus = coll.gameObject.GetComponent<CharacterStatus>();
			m_Anim = gameObject.GetComponentInChildren<Animator>();
			// Attacking stops once the other side is dead, and a dead attacker no longer drives
			// its animator.
			if (enemyStatus != null)
			{
				//if he is dead stop attacking
				if (enemyStatus.isDead) 
					SetIsAttacking (false);
				else 
					SetIsAttacking (true);
				
				if(m_Anim != null)
				{
					if(playerStatus.isDead == false)
						m_Anim.SetBool ("isAttacking", IsAttacking ());
					
					if(moveScript != null)
						moveScript.SetISMoving(false);					
				}					
			}
		}
	}

	private void OnCollisionStay2D(Collision2D coll)
	{
		
		//if your a enemy, and you collide with a building, attack the building!
		if (coll.gameObject.tag == "Building" && gameObject.tag == "EnemyCharacter" ) 
		{
			if (coll.gameObject.name == "Villager_Silo" && (gameObject.GetComponent<PlagueKnightAI>().target.name != "Villager_Silo"))
			{
				SetIsAttacking (false);
				
				if(m_Anim != null)
				{
					m_Anim.SetBool ("isAttacking", IsAttacking ());
				}
			
				return;
			}

			bStatus =  coll.gameObject.GetComponent<BuildingStatus>();
			
			m_Anim = gameObject.GetComponentInChildren<Animator>();
			
			playerStatus = gameObject.GetComponent<CharacterStatus>();

            // If the enemy is dead, don't let them attack dead buildings
            if (playerStatus.isDead)
            {
                SetIsAttacking(false);

                if (m_Anim != null)
                {
                    m_Anim.SetBool("isAttacking", IsAttacking());
                }

                return;
            }

			if (bStatus != null)
			{

                // A destroyed building switches the attack off so the knight stops swinging at
                // rubble.
                if (bStatus.isDestroyed) //stop attacking a destroyed building
					SetIsAttacking (false);
                else
					SetIsAttacking (true);
				
				if(m_Anim != null)
				{
					m_Anim.SetBool ("isAttacking", IsAttacking ());
					
					// The attacker is only stopped from moving while it is not attacking.
					if(moveScript != null && isAttacking ==	false)
						moveScript.SetISMoving(false);
					
				}
			}
		}
		else if(gameObject.tag == "EnemyCharacter")
		{
			pKAI.isMoving = true;
		}
	}

	private void OnCollisionExit2D(Collision2D collisionInfo)
	{
		isCollision = false;
	}

	private void OnTriggerExit2D(Collider2D collisionInfo)
	{
		isCollision = false;
		if (collisionInfo.gameObject.tag == "EnemyCharacter" && gameObject.tag == "PlayerCharacter"
		    ||  collisionInfo.gameObject.tag == "PlayerCharacter" && gameObject.tag == "EnemyCharacter")
		{
			if(pKAI!= null)
				pKAI.isMoving = true;
		}
	}

	public void SetIsAttacking(bool val) 
	{
		isAttacking = val;
	}

	public bool IsAttacking() 
	{
		return isAttacking;
	}

	public CharacterStatus GetEnemyStatus()
	{
		return enemyStatus;
	}
	public CharacterStatus GetPlayerStatus()
	{
		return playerStatus;
	}

	public BuildingStatus GetBuildingStatus()
	{
		return bStatus;
	}

	public Animator GetAnim()
	{
		return m_Anim;
	}
}
