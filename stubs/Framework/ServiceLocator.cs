// Stand-in for the maker's Framework.ServiceLocator, which can't be had: it keeps endpoints by key
// and runs a contract over a real WCF channel to the endpoint registered under a key. There is no
// MSMQ here, so a queue's messages go to its machine over net.tcp (NetMsmqBinding) or plain SOAP over
// HTTP (BasicSrmpBinding), on the scheme's default port.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Framework.ServiceLocator.Models;

namespace Framework.ServiceLocator
{
	public enum BindingType
	{
		NetTcpBinding,
		NetMsmqBinding,
		BasicSrmpBinding,
	}

	public static class ContractLocator
	{
		public static void RunContract<T>( Action<T> action, string key )
		{
			var info = Factories.FrameworkConfigClientFactory.GetService( key );
			var tcp = info.BindingType != BindingType.BasicSrmpBinding;
			Binding binding = tcp ? (Binding)new NetTcpBinding( SecurityMode.None ) : new BasicHttpBinding();
			// A queue has no port.
			var address = string.Format( "{0}://{1}:{2}/{3}", tcp ? "net.tcp" : "http", info.Machine, info.BindingType == BindingType.NetTcpBinding ? info.Port : tcp ? 808 : 80, info.Endpoint );
			var factory = new ChannelFactory<T>( binding, address );
			var channel = (ICommunicationObject)factory.CreateChannel();
			try
			{
				action( (T)channel );
				channel.Close();
				factory.Close();
			}
			catch
			{
				channel.Abort();
				factory.Abort();
				throw;
			}
		}
	}
}

namespace Framework.ServiceLocator.Models
{
	public class ServiceInformation
	{
		public string Contract { get; set; }
		public int Port { get; set; }
		public string Machine { get; set; }
		public string Endpoint { get; set; }
		public string Key { get; set; }
		public BindingType BindingType { get; set; }
	}
}

namespace Framework.ServiceLocator.Factories
{
	public static class FrameworkConfigClientFactory
	{
		static readonly Dictionary<string, ServiceInformation> Services = new Dictionary<string, ServiceInformation>();

		public static void AddService( ServiceInformation info, bool replace )
		{
			lock (Services)
				if (replace || !Services.ContainsKey( info.Key ))
					Services[info.Key] = info;
		}

		internal static ServiceInformation GetService( string key )
		{
			lock (Services)
				return Services[key];
		}
	}
}
