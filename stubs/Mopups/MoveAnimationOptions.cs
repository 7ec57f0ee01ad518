// Stands in for Mopups.Enums.MoveAnimationOptions: where a MoveAnimation starts or ends.
namespace Mopups.Enums;

public enum MoveAnimationOptions
{
    Bottom
}
