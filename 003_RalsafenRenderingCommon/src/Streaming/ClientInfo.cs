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
      private ClientInfo()
      { }

      internal static ClientInfo Create(string clientId) 
      {
         return new ClientInfo { UniqueClientId = clientId };
      }
   }
}
