// Stand-in for 2D Toolkit's tk2dAnimatedSprite: a tk2dSprite that plays a clip. No clip plays;
// Stop is kept (playing turns false).
public class tk2dAnimatedSprite : tk2dSprite
{
	public bool playing = true;

	public void Stop()
	{
		playing = false;
	}
}
