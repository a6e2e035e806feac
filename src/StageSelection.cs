// The stage the menu chose: 1 the chase stage, 2 the stunt stage.
public class StageSelection
{
	public static int stageCategory;
}
