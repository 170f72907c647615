/*
 * Single-method callback interface; implementers receive GameUpdate calls.
 */
namespace RPGHelper.Game
{
    public interface IGameListner
    {
        void GameUpdate();
    }
}
