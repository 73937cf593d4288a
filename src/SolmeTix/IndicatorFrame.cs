/*
 * A frame used as a loading or process indicator, shown and hidden through its inherited Exists
 * flag.
 */
namespace SolmeTix
{
	public class IndicatorFrame : Frame
	{
	}
}
