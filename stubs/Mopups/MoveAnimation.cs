// Stands in for Mopups.Animations.MoveAnimation: the animation a popup names in XAML. With no
// screen nothing moves; the positions are kept.
using Mopups.Enums;
using Mopups.Interfaces;

namespace Mopups.Animations;

public class MoveAnimation : IPopupAnimation
{
    public MoveAnimationOptions PositionIn { get; set; }

    public MoveAnimationOptions PositionOut { get; set; }
}
