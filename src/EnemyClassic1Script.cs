public class EnemyClassic1Script : EnemyScript {

	public void onClassic1Spawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
	}
}
