/*
 * Keeps a map from command id to response type so GameResponse.Decode can create the right
 * subclass. RegisterAllResponseTypes must run before any packet is decoded.
 */
using System.Collections.Generic;
using System ;

public static class GameResponseFactory
{
	
	private static readonly Dictionary<short,Type> respTypeByCmdId = new Dictionary<short, Type>() ;
	
	public static void RegisterAllResponseTypes() {
		IEnumerable<Type> respTypes = ReflectionUtils.FindAllSubClasses(typeof(GameResponse)) ;
		foreach(Type respType in respTypes) {
			RegisterResponseType(respType);
		}	
	}
	
	public static void RegisterResponseType(Type respType) {
        // An instance is built with the parameterless constructor only to ask its CommandID;
        // registering a second type with the same id replaces the first.
        GameResponse  resp = Activator.CreateInstance(respType) as GameResponse;
		if(resp != null)
		{
			short commandId = resp.CommandID() ;
			respTypeByCmdId[commandId] = respType;
		}
		else
		{
			throw new ArgumentException(respType+" is not GameResponse", "respType");
		}
	}
	
	public static GameResponse CreateResponse(short commandId) {
		// An unregistered id throws KeyNotFoundException; each call returns a fresh instance.
		Type respType = respTypeByCmdId[commandId];
        return Activator.CreateInstance(respType) as GameResponse;
	}
}
