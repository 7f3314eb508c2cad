/*
 * Plays level 2 and, on that one scene, checks in turn that the fire button sprite follows press
 * and release, held arrow keys move the camera rig, a set shake decays back to a zero offset, and
 * an aim drag changes the first GUI box text.
 */
using UnityEngine;
using Xunit;

public class ControlsTests
{
	[Fact]
	public void FireButtonCameraMoveShakeAndAimBox()
	{
		Game.Play(2);
		Game.Run("send Player onDown");
		Assert.Equal(17, Game.Find<tk2dSprite>("FireButton").spriteId);
		Game.Run("send Player onUp");
		Assert.Equal(18, Game.Find<tk2dSprite>("FireButton").spriteId);

		Transform move = Game.Find("CameraMove").transform;
		Game.Run("key LeftArrow 1", "key UpArrow 0.5");
		Assert.Equal(-10f, move.position.x, 2);
		Assert.Equal(10f, move.position.z, 2);
		Assert.Equal(5f, move.position.y, 2);

		CameraShake shake = Game.Find<CameraShake>("Main Camera");
		shake.shake = 0.5f;
		Game.Run("wait 0.1");
		Assert.NotEqual(0f, shake.transform.localPosition.magnitude);
		Game.Run("wait 0.5");
		Assert.Equal(0f, shake.transform.localPosition.magnitude);

		Assert.Equal("Box In Rect", GUI.boxes[0].text);
		Game.Run("drag 7.2 0");
		Assert.Equal("This is a title", GUI.boxes[0].text);
	}
}
