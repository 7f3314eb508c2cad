public class EnemyCopterScript : EnemyScript {

	public void onCopterSpawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
	}
}
