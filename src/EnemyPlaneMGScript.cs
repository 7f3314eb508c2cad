public class EnemyPlaneMGScript : EnemyScript {

	public void onPlaneMgSpawn (float pHealth, float pSpeed) {
		onSpawn (pHealth);
	}
}
