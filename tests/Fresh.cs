using System;
using System.Reflection;

// A new start of the app: every static of the game's scripts as a fresh process has it
// (Unity keeps statics across scene loads, but not across starts of the app).
static unsafe class Fresh
{
	public static void Start()
	{
		foreach (Type t in typeof(GameEngine).Assembly.GetTypes())
		{
			// The statics of an open generic type cannot be set.
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}
}
