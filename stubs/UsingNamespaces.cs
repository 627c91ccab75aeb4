// Empty namespaces that the game only names in using lines; compiled into the game's project (src/Game.csproj), not into UnityEngine.csproj.
namespace DG.Tweening { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.Audio { }
namespace UnityEngine.SceneManagement { }
