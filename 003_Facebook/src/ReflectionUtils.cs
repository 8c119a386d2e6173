/*
 * Finds concrete subclasses of a type that have a public parameterless constructor, searching the
 * assembly that holds this class unless another is given.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

public static class ReflectionUtils {
    
    public static IEnumerable<Type> FindAllSubClasses(Type superClass) {
        return FindAllSubClasses(Assembly.GetExecutingAssembly(), superClass);
    }

    public static IEnumerable<Type>  FindAllSubClasses(Assembly asm, Type superClass) {
        // IsSubclassOf leaves out superClass itself, and the filter runs lazily when the result is
        // enumerated.
        var query = from t in asm.GetTypes() 
            where t.IsSubclassOf(superClass) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null 
            select t;
            
        return query;
    }

}
