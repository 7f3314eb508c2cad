public class EnemyClassic2Script : EnemyScript {

	public void onClassic2Spawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
	}
}
