/*
 * Turns the object from drag gestures and fires automatically at enemies inside a centred screen
 * box. While canFire is set, Update projects every object tagged "enemy" to the screen and passes
 * the first one inside box2 to OnTap. OnTap spends a round from the shared Constants.Bullet_Fired
 * counter, damages the enemy and clears canFire; enableFire sets it again after FIRE_RATE seconds.
 * updateGun loads the selected gun's model, animators, sounds, capacity and reload time, and
 * reloadBullets zeroes the counter after AirGunReloadtime.
 */
using UnityEngine;
using System;
using System.Collections;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{

	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivity = 250f;
	float rotationX = 0F;
	float rotationY = 0F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
 	public float smoothing = 3;
	public Bullet bulletPrefab;

	bool isDown;
	bool isTouchOver = true;
	bool canFire;
	bool HitYes;
	public GameObject Player;
	public Canon Gun;
	float FIRE_RATE;

	int mGrenadeLauncherReLoadingTime;
	int mGrenadeLauncherTotalDelay;

	FingerGestures.SwipeDirection direction;
	float tempX, tempY;
	Animator Left,Right;

	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;
	public GameObject Gun5;

	public Animator Gun1Left;
	public Animator Gun1Right;
	public Animator Gun2Left;
	public Animator Gun2Right;
	public Animator Gun3Left;
	public Animator Gun3Right;
	public Animator Gun4Left;
	public Animator Gun4Right;
	public Animator Gun5Left;
	public Animator Gun5Right;

	RaycastHit hit, hit1, hit2, hit3, hit4;

	public Transform bulletCastPoint;
	public Transform bulletCastPointLeft;
	public Transform bulletCastPointRight;
	public Transform bulletCastPointUp;
	public Transform bulletCastPointDown;

	float mBulletDamage;

	GameObject MuzzleFlashLeft, MuzzleFlashRight;


	public GameObject Gun1MuzzleLeft;
	public GameObject Gun1MuzzleRight;
	public GameObject Gun2MuzzleLeft;
	public GameObject Gun2MuzzleRight;
	public GameObject Gun3MuzzleLeft;
	public GameObject Gun3MuzzleRight;
	public GameObject Gun4MuzzleLeft;
	public GameObject Gun4MuzzleRight;
	public GameObject Gun5MuzzleLeft;
	public GameObject Gun5MuzzleRight;
	public GameObject BloodSplat;

	public DragRecognizer drag;
	/// <summary>
	/// The five per-gun scales are read in Start, before any tween has shrunk a flash to zero, so
	/// animateMuzzle can restore full size on every shot.
	/// </summary>
	Vector3 MuzzleScale,MuzzleScale1, MuzzleScale2, MuzzleScale3, MuzzleScale4, MuzzleScale5;

	public bool isEnabled;
	int CurrentGun;

	public bool isMovementDisabled;

	public AudioSource[] gunSounds;
	AudioSource cg1Sound, cg2Sound;

	public AudioSource shellSound;
	HudScript hud;

	float AirGunCapacity;
	float AirGunReloadtime;

	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;

	const float BLOODSPLAT_DISABLE_TIME = 0.2f;
	int Count;
	float progress;
	bool loading;
	public GameObject[] bullets;
	public LevelSwitchHandler LevelSwitcher;

	public GameObject Guns;

	public Texture FrontBlue;
	public Texture SideBlue;
	public Texture FrontGreen;
	public Texture SideGreen;
	public Texture FrontRed;
	public Texture SideRed;
	public Texture FrontViolet;
	public Texture SideViolet;
	public Texture FrontFire;
	public Texture SideFire;

	public GameObject MuzzleFront;
	public GameObject MuzzleSide;
	public GameObject MuzzleSide2;
	private bool isPressed;
	public tk2dSprite FireButton;
	public GameObject reloadText;

	Rect box2 = new Rect(10, 20,80,40);
	float b2width = 80.0f;
	float b2height = 40.0f;
	Vector2 pos = new Vector2(20, 40);
	Vector2 size = new Vector2(96, 96);

	GameObject[] gos;
	AudioSource emptyGunSound;

	void Start ()
	{
		// An 80 by 40 box centred on the screen, computed once from the screen size at start; on
		// 1920 by 1080 it spans x 920 to 1000 and y 520 to 560.
		box2 = new Rect (Screen.width/2-b2width/2,Screen.height/2-b2height/2,b2width, b2height);
		Debug.Log("Gun Selected : "+ PreferenceManager.getSelectedGun());

		LevelSwitcher.startMovement();
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();

		bulletPrefab.CreatePool();
		bulletPrefab.explosionPrefab.CreatePool();

		setGunsFiringRate();

		// Make the rigid body not change rotation
		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;

		Left = Gun1Left;
		Right = Gun1Right;

		AirGunCapacity = PreferenceManager.getAirGunCapacity1();
		AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();

		MuzzleFlashLeft = Gun1MuzzleLeft;
		MuzzleFlashRight = Gun1MuzzleRight;

		MuzzleScale = MuzzleFlashLeft.transform.localScale;
		MuzzleScale1 = Gun1MuzzleLeft.transform.localScale;
		MuzzleScale2 = Gun2MuzzleLeft.transform.localScale;
		MuzzleScale3 = Gun3MuzzleLeft.transform.localScale;
		MuzzleScale4 = Gun4MuzzleLeft.transform.localScale;
		MuzzleScale5 = Gun5MuzzleLeft.transform.localScale;

		updateGun();
	}

	 
	/// <summary>
	/// Rebuilds everything that depends on the selected gun id: the fired counter and icon index
	/// restart at zero, and the sound pair, visible model, animators, flashes, capacity, reload
	/// time, damage and fire rate are reloaded. Gun 1 on level 1 gets a fixed capacity of 20.
	/// </summary>
	private void updateGun()
	{
		CurrentGun = PreferenceManager.getSelectedGun();
		fireMaterialId = CurrentGun;
		Constants.Bullet_Fired = 0;
		Count = 0;
		setSound(CurrentGun);

		switch(CurrentGun){
		case 1:{

			Gun1.SetActive(true);
			Left = Gun1Left;
			Right = Gun1Right;
			if(PreferenceManager.getLevelNumber() == 1)
				AirGunCapacity = 20;
			else
				AirGunCapacity = PreferenceManager.getAirGunCapacity1();
			
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();

			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);

			MuzzleFlashLeft = Gun1MuzzleLeft;
			MuzzleFlashRight = Gun1MuzzleRight;
			MuzzleScale = MuzzleScale1;
			
		}break;
		case 2:{
			
			Gun2.SetActive(true);
			Left = Gun2Left;
			Right = Gun2Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity2();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime2();
			
			Gun1.SetActive(false);
			Gun3.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);

			MuzzleFlashLeft = Gun2MuzzleLeft;
			MuzzleFlashRight = Gun2MuzzleRight;
			MuzzleScale = MuzzleScale2;

		}break;
		case 3:{
			
			Gun3.SetActive(true);
			Left = Gun3Left;
			Right = Gun3Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity3();
			
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime3();
			Gun2.SetActive(false);
			Gun1.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);
			
			MuzzleFlashLeft = Gun3MuzzleLeft;
			MuzzleFlashRight = Gun3MuzzleRight;
			MuzzleScale = MuzzleScale3;

		}break;
		case 4:{
			
			Gun4.SetActive(true);
			Left = Gun4Left;
			Right = Gun4Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity4();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun5.SetActive(false);
			Gun1.SetActive(false);

			MuzzleFlashLeft = Gun4MuzzleLeft;
			MuzzleFlashRight = Gun4MuzzleRight;
			MuzzleScale = MuzzleScale4;
		}break;

		case 5:{
			
			Gun5.SetActive(true);
			Left = Gun5Left;
			Right = Gun5Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity5();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime5();
			Gun4.SetActive(false);
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun1.SetActive(false);

			MuzzleFlashLeft = Gun5MuzzleLeft;
			MuzzleFlashRight = Gun5MuzzleRight;
			MuzzleScale = MuzzleScale5;
		}break;

		}

		// gunAttack is indexed from zero, so gun 1 reads entry 0 and gun 5 reads entry 4.
		mBulletDamage = STATCONSTANTS.gunAttack[CurrentGun-1];
		setGunsFiringRate();
	}

	public void updateGunAndRate(){
		updateGun();
	}

	void OnEnable()
	{
		// OnEnable runs before Start, so drag must already be assigned here.
		drag.OnGesture += OnDrag;
	}
	
	void OnDisable()
	{
		drag.OnGesture -= OnDrag;
	}
	bool SwitchMuzzle = true;
	void Update ()
	{
		 
		if(isPressed){
			if(Methods.isPaused()){
				return;
			}
			if(isMovementDisabled){
				return;
			}
		}
		if (canFire){
			 
			// The break means only the first enemy found inside box2 is shot in a frame; after a
			// shot, OnTap clears canFire, so scanning pauses until the cooldown ends.
			gos = GameObject.FindGameObjectsWithTag("enemy");
			for(int i=0; i<gos.Length; i++)
			{
				Vector3 position = Camera.main.WorldToScreenPoint(gos[i].transform.position);
				// WorldToScreenPoint measures y from the bottom but box2 from the top, so y is
				// flipped; on a 1080 high screen a projected y of 530 becomes 550, inside the box.
				position.y = (Screen.height - position.y);
				  
				found = box2.Contains(position);

				if(found){
					 
					Methods.playSound(shellSound);
					OnTap(gos[i]);
					if(Left.GetInteger("State") == 2)
					{
						animateMuzzle ();
					}
					break;
				}else{

					// Each enemy checked before a match, while the barrels are at state 2, starts
					// another slow and stop pair; the animators fall to 1 after 0.2 s and to 0
					// after 0.5 s unless enableFire sets 2 again.
					if(Left.GetInteger("State") == 2)
					{
		 				
						StartCoroutine("SlowBarrel");
		 				StartCoroutine("StopBarrel");
					}
				
				}
			}
		}else{
			 
		}
		
	}
	/// <summary>
	/// State 0 comes from StopBarrel, 1 from SlowBarrel and OnTap, and 2 from enableFire. Both
	/// coroutines start together, so 0 arrives 0.5 s after the call, not after the slowdown.
	/// </summary>
	public void SlowThenStopGuns(){
		if(Left.GetInteger("State") == 2)//Slowly Stop Guns
		{
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
			
		}else//Fast Stop Guns
		{
			StartCoroutine("StopBarrel");
			
		}
	}
	public void onDown(){
		isPressed= true;
		 
			FireButton.SetSprite(17);	 
		
	}

	/// <summary>
	/// While Constants.IsFirstTime is set, releasing the button changes nothing; OnTap clears the
	/// flag on the first shot from a barrel not at state 2.
	/// </summary>
	public void onUp(){
		if(Constants.IsFirstTime)
			return;
		 
		FireButton.SetSprite(18);	
		 
		isTouchOver = true;
		isPressed= false;
	 
		StartCoroutine("SlowBarrel");
		StartCoroutine("StopBarrel");
		
	}

	/// <summary>
	/// Turns the gun's rate into the cooldown enableFire waits: rate 40 gives 1.0 - 0.4 = 0.6 s,
	/// and any rate of 90 or more is held at 0.1 s.
	/// </summary>
	private void setGunsFiringRate(){
		float rate = getAirgunRate(CurrentGun);
		if(rate < 90)
		FIRE_RATE = 1.0f - (float)(rate*0.01);
		else
			FIRE_RATE = 0.1f;
		 
	}
	/// <summary>
	/// Ends the cooldown OnTap started: after FIRE_RATE seconds it allows the next shot, flashes a
	/// muzzle and sets both barrel animators to state 2.
	/// </summary>
	IEnumerator enableFire()
	{ 
		yield return new WaitForSeconds(FIRE_RATE);
		 
		canFire = true;
		animateMuzzle ();

		if(AirGunCapacity < Constants.Bullet_Fired){
			isTouchOver = true;
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
			StopCoroutine("enableFire");
		}

		Left.SetInteger("State", 2);
		Right.SetInteger("State", 2);
		if(isPressed){
			Left.SetInteger("State", 2);
			Right.SetInteger("State", 2);
		}
	}
	 
	/// <summary>
	/// Hides five bullet icons, then after 0.1 s shows them one at a time from index Count, one
	/// every fifth of the reload time; with a 2 s reload that is one every 0.4 s. bullets needs at
	/// least five entries.
	/// </summary>
	IEnumerator drawNow(){
		 
		for (int i =0; i< 5; i++) {
			bullets[i].gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(0.1f);
		while(Count<5){
			bullets[Count++].gameObject.SetActive(true);
			if(Count == 5){
				yield return true;
			}
			yield return new WaitForSeconds(AirGunReloadtime/5);
			
		}
	}
	/// <summary>
	/// Blinks the reload text every 0.2 s, reusing the blood splat delay, until reloadBullets stops
	/// it by name.
	/// </summary>
	IEnumerator reloadEffectRoutine ()
	{
 
		while (true) {
			yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
			reloadText.SetActive(!reloadText.activeSelf);
		}

	}
	/// <summary>
	/// loading stays true for the whole reload, which stops OnTap from starting a second one; the
	/// fired count and icon index are zeroed only at the end.
	/// </summary>
	IEnumerator reloadBullets()
	{
		Methods.playSound(shellSound);
		StartCoroutine("reloadEffectRoutine");
		loading = true;
		yield return new WaitForSeconds(AirGunReloadtime);
		hud.gunReloadDialog.SetActive(false);
		Constants.Bullet_Fired = 0;

		loading = false;
		Count = 0;
		StopCoroutine("reloadEffectRoutine");
		reloadText.SetActive(false);
		if(PreferenceManager.getLevelNumber() == 1)
		Constants.isTutorialSpawningPaused = false;
		

	}
	public Transform[] firePoints;
	int firePtIndex = 0;
	int fireMaterialId;
	 
	public void OnTap(GameObject enemyPlane)
	{
		 
		// A shot is allowed only while fewer than AirGunCapacity rounds are fired and the FIRE_RATE
		// cooldown from enableFire has ended; an empty magazine starts a reload unless one
		// is already running.
		if(AirGunCapacity > Constants.Bullet_Fired)
		{
			if(canFire)
			{
				Constants.Bullet_Fired++; 
				isDown = true;
				canFire = false;
					if(Left.GetInteger("State") != 2)//if users releases touch before revving animation, then don't switch it to 1
					{
						if(Constants.IsFirstTime){
							Constants.IsFirstTime = false;
						}
						
							Left.SetInteger("State", 1);
							Right.SetInteger("State", 1);
							Methods.playSound(cg1Sound);
							Methods.playSound(cg2Sound);
					}

				// Shots alternate between the first two fire points, because the index modulo 2
				// runs 0, 1, 0, 1; firePoints needs at least two entries.
				var flashEffect = PoolHandler.Instance.getFireEffect(firePoints[firePtIndex++%2].position);
				flashEffect.fire(transform.eulerAngles, fireMaterialId);
				
				StartCoroutine("enableFire");

				EnemyScript enemy = enemyPlane.GetComponent<EnemyScript>();
				if(enemy != null){
					enemy.setDamage(mBulletDamage);
				}

				animateBloodSplat(enemyPlane.transform.position);

				HitYes = true;

				// On level 1 the reload and its dialog start as soon as the last round is fired,
				// such as the twentieth of gun 1's twenty. Other levels reload through the else
				// branch below, on the next OnTap with an empty magazine.
				if(PreferenceManager.getLevelNumber() == 1)
				{	

					if(AirGunCapacity == Constants.Bullet_Fired && !loading){
						
						hud.gunReloadDialog.SetActive(true);
						StartCoroutine("SlowBarrel");
						StartCoroutine("StopBarrel");
						StartCoroutine(drawNow());
						StartCoroutine("reloadBullets");
					}

				}
			}
		}else
		{	if(!loading)
			{
				StartCoroutine("SlowBarrel");
				StartCoroutine("StopBarrel");
				StartCoroutine(drawNow());
				 StartCoroutine("reloadBullets");
			}
		}
	}

	/// <summary>
	/// Successive shots alternate between the right and left flash: the chosen flash is shown at
	/// its stored full scale and shrunk to zero over 0.3 s.
	/// </summary>
	void animateMuzzle(){

		Methods.playSound(shellSound);
		if(SwitchMuzzle){
			MuzzleFlashRight.SetActive(true);
			MuzzleFlashRight.transform.localScale = MuzzleScale;
			LeanTween.scale(MuzzleFlashRight, Vector3.zero, 0.3f).setOnComplete(onMuzzleComplete);
			SwitchMuzzle = false;
			Methods.playSound(cg1Sound);
			Methods.playSound(cg2Sound);
		}else{
			MuzzleFlashLeft.SetActive(true);
			MuzzleFlashLeft.transform.localScale = MuzzleScale;
			LeanTween.scale(MuzzleFlashLeft, Vector3.zero, 0.3f).setOnComplete(onMuzzleComplete);
			SwitchMuzzle = true;
			Methods.playSound(cg2Sound);
			Methods.playSound(cg1Sound);
		}
	}

	void onMuzzleComplete(){
		if(SwitchMuzzle)
		MuzzleFlashRight.SetActive(false);
		else
		MuzzleFlashLeft.SetActive(false);

	}

	public void showGuns() {
		Guns.SetActive(true);
	}

	/// <summary>
	/// The splat moves to the hit enemy and hides 0.2 s later; a new hit within that time moves it
	/// and starts another timer.
	/// </summary>
	void animateBloodSplat(Vector3 pos){
		BloodSplat.transform.position = pos;
		BloodSplat.SetActive(true);
		StartCoroutine("disableBloodSplat");
	}
	IEnumerator disableBloodSplat()
	{
		yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
		BloodSplat.SetActive(false);

	}
	IEnumerator StopBarrel()
	{
		yield return new WaitForSeconds(0.5f);
		Left.SetInteger("State",0 );
		Right.SetInteger("State",0 );
	}

	IEnumerator SlowBarrel()
	{
		yield return new WaitForSeconds(0.2f);
		Left.SetInteger("State",1 );
		Right.SetInteger("State",1 );
	}

	/// <summary>
	/// Drag distance is scaled by frame time and sensitivity, so a 10 pixel move at 0.02 s per
	/// frame with sensitivity 250 turns 50 degrees. Yaw accumulates without limit, and pitch is
	/// clamped to minimumY..maximumY. Pitch is negated because a positive X Euler angle tilts the
	/// view down.
	/// </summary>
	void OnDrag(DragGesture gesture)
	{
		if(Methods.isPaused()){
			return;
		}
		if(isMovementDisabled){
			return;
		}
		isTouchOver = false;
		if (axes == RotationAxes.MouseXAndY){
			tempX = gesture.DeltaMove.x * ((Time.deltaTime) * sensitivity);
			tempY = gesture.DeltaMove.y * ((Time.deltaTime) * sensitivity);
			
			rotationX += tempX;
			rotationY += tempY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			Vector3 rotation = new Vector3(-rotationY, rotationX, 0);
			transform.localEulerAngles = rotation;
		}
	}

	public void disableFireControl()
	{
		canFire = false;
	}
	
	public void enableFireControl()
	{
		canFire = true;
	}

	public int getAirgunRate(int id)
	{
		if(id == 1){
			return PreferenceManager.getAirGunRate1();
		}else if(id == 2){
			return PreferenceManager.getAirGunRate2();
		}else if(id == 3){
			return PreferenceManager.getAirGunRate3();
		}else if(id == 4){
			return PreferenceManager.getAirGunRate4();
		}

		// Gun 5 has no rate entry and returns -1, which the formula above turns into a 1.01
		// second delay.
		return -1;
	
	}
	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	
	public void resetRotations(){
		rotationX = rotationY = 0.0f;
	}
	
	/// <summary>
	/// Gun n uses gunSounds entries 2n-2 and 2n-1, so gun 3 takes 4 and 5, and five guns need ten
	/// sounds.
	/// </summary>
	public void setSound(int selectedGun){
		selectedGun--;
		cg1Sound = gunSounds[selectedGun*2];
		cg2Sound = gunSounds[(selectedGun*2)+1];
	}
	bool found;
}
