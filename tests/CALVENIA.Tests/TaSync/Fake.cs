using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace CALVENIA.Tests.TaSync
{
    /// <summary>
    /// Test stand-in for one of HomeBase's interfaces while its host (033) is not in the build:
    /// a property, or Service&lt;T&gt;() by T's name, returns the value given; an event keeps its handlers
    /// for <see cref="Raise"/>; every other member returns its default.
    /// </summary>
    internal class Fake : RealProxy
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        private Fake(Type type) : base(type) { }

        public static T Of<T>(params object[] namesAndValues) => Of<T>(out _, namesAndValues);

        public static T Of<T>(out Fake fake, params object[] namesAndValues)
        {
            fake = new Fake(typeof(T));
            for (int i = 0; i < namesAndValues.Length; i += 2)
                fake._values[(string)namesAndValues[i]] = namesAndValues[i + 1];
            return (T)fake.GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            if (method.Name.StartsWith("add_"))
                _values[method.Name.Substring(4)] = Delegate.Combine(_values.TryGetValue(method.Name.Substring(4), out object handlers) ? (Delegate)handlers : null, (Delegate)call.Args[0]);
            string key = method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.IsGenericMethod ? method.GetGenericArguments()[0].Name : method.Name;
            if (!_values.TryGetValue(key, out object result) && method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                result = Activator.CreateInstance(method.ReturnType);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        public void Raise(string eventName) => ((Delegate)_values[eventName]).DynamicInvoke(this, EventArgs.Empty);
    }
}
