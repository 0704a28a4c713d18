/// <summary>
/// The framework's singleton script: the one instance of the scene, as Singleton&lt;T&gt; keeps it.
/// </summary>
public class SCSingleton<T> : Singleton<T> where T : SCSingleton<T>
{
}
