/*
 * Declares slot-based callbacks for load and save results, and a conflict hook that receives local
 * and server bytes and returns a byte array.
 */
namespace GooglePlayGames.BasicApi
{
  public interface OnStateLoadedListener
  {
    void OnStateLoaded(bool success, int slot, byte[] data);

    byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

    void OnStateSaved(bool success, int slot);
  }
}
