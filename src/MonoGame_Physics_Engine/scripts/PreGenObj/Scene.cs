/*
 * Declares the scene names and the members a scene exposes to its game manager.
 */
using System.Collections.Generic;

namespace MonoGame_Physics_Engine.scripts.PreGenObj
{
    public enum scenes { oneScene }

    public interface Scene
    {
        GameManager _thisManager { get; set; }
        List<GameObject> objects { get; set; }
        int SceneNum { get; set; }
    }
}
