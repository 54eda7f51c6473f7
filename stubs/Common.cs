// Stand-in for the client framework's common library (O.Common.*): the service registry, the signed-in session,
// the skin's image and colour names, and the display enums that the grid attributes take.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace O.Common.GlobalContext
{
    public static class GContext
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static void Register<T>(T service)
        {
            lock (services)
                services[typeof(T)] = service;
        }

        public static T Get<T>()
        {
            lock (services)
                return (T)services[typeof(T)];
        }
    }

    public class OperatorInfo
    {
        public int CompanyId { get; set; }
    }

    public interface IAppSession
    {
        OperatorInfo OperatorInfo { get; }
    }

    public class AppSession : IAppSession
    {
        public OperatorInfo OperatorInfo { get; } = new OperatorInfo();
    }
}

namespace O.Common.Public
{
    public enum MoneyShowStyle
    {
        Normal
    }

    public enum NumberDisplayFormat
    {
        Number
    }

    public enum RoundMode
    {
        Banker
    }

    public static class FormHelper
    {
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }

    public class OException : Exception
    {
        public OException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace O.Common.Skin
{
    public static class OSkinManager
    {
        public enum ImageSetEnum
        {
            左移中_效果,
            状态栏_在线,
            状态栏_离线,
            左移右_效果,
            左移左_效果
        }

        public enum ColorSetEnum
        {
            分割线,
            RedForeColor,
            BlueForeColor,
            NoneColor
        }
    }
}
