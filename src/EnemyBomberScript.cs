public class EnemyBomberScript : EnemyScript {

	public void onMirageSpawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
	}
}
