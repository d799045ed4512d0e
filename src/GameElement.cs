/// <summary>
/// The component that PositionExchanger adds to run its moves.
/// </summary>
public class GameElement : MonoBehaviourEx
{
}
