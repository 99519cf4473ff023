// Stand-in for Visual Studio's automation objects: one object of the host behind any EnvDTE
// interface. Casts to the interfaces it was made with succeed, and each call reaches a function
// that answers the members the extension calls by name; any other member throws, as a COM object
// of Visual Studio does when it cannot give what is asked.
namespace VisualStudioHost
{
    using System;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;

    public sealed class HostObject : RealProxy, IRemotingTypeInfo
    {
        private readonly Type[] types;
        private readonly Func<string, object[], object> answer;

        private HostObject(Func<string, object[], object> answer, Type[] types) : base(types[0])
        {
            this.answer = answer;
            this.types = types;
        }

        public string TypeName { get; set; }

        /// <summary>
        /// Makes an object of the first of <paramref name="types"/> that answers its calls with
        /// <paramref name="answer"/>(member name, arguments).
        /// </summary>
        public static T Make<T>(Func<string, object[], object> answer, params Type[] types)
            => (T)new HostObject(answer, types.Length == 0 ? new[] { typeof(T) } : types).GetTransparentProxy();

        public static Exception Unanswered(string member) => new NotImplementedException(member + " is not available here.");

        public bool CanCastTo(Type fromType, object o) => Array.Exists(types, fromType.IsAssignableFrom);

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            try
            {
                return new ReturnMessage(answer(call.MethodName, call.InArgs), null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }
}
