using System.Collections.Generic;

namespace Ralsafen.Rendering.Common.Streaming
{
   /// <summary>
   /// Per-connection record created only through Create, so every instance carries the client id it
   /// was made with.
   /// </summary>
   internal  class ClientInfo
   {
      internal string UniqueClientId { get; private set; }
      internal ICollection<string> SceneLayers { get; set; }
      internal bool SceneRequested { get; set; }

      /// <summary>
      /// Whether the client wants objects of this scene layer; no filter, or an empty one, lets
      /// every layer through.
      /// </summary>
      internal bool Shows(string sceneLayer)
      {
         return SceneLayers == null || SceneLayers.Count == 0 || SceneLayers.Contains(sceneLayer);
      }
      private ClientInfo()
      { }

      internal static ClientInfo Create(string clientId) 
      {
         return new ClientInfo { UniqueClientId = clientId };
      }
   }
}
