// 替代品(stand-in):AutoMapper 3.x/4.x 的靜態 API(Profile.Configure、Mapper.CreateMap)。
// NuGet 在此只供應 8.0.0 以後的版本,已無這些成員;此處只寫呼叫端用到的成員。
using System;
using System.Collections.Generic;

namespace AutoMapper
{
    public class Profile
    {
        protected virtual void Configure()
        {
        }

        internal void RunConfigure()
        {
            Configure();
        }
    }

    public static class Mapper
    {
        private static readonly HashSet<(Type, Type)> Maps = new HashSet<(Type, Type)>();

        public static void CreateMap<TSource, TDestination>()
        {
            Maps.Add((typeof(TSource), typeof(TDestination)));
        }

        public static void AddProfile(Profile pProfile)
        {
            pProfile.RunConfigure();
        }

        /// <summary>
        /// 依已建立的對應,複製同名屬性
        /// </summary>
        public static TDestination Map<TDestination>(object pSource)
        {
            var vSourceType = pSource.GetType();
            if (!Maps.Contains((vSourceType, typeof(TDestination))))
            {
                throw new InvalidOperationException("Missing map from " + vSourceType.Name + " to " + typeof(TDestination).Name);
            }
            var vDestination = Activator.CreateInstance<TDestination>();
            foreach (var vProperty in typeof(TDestination).GetProperties())
            {
                // Only same-name properties are copied, assigned as is with no conversion or
                // flattening, unlike AutoMapper, which flattens nested members and converts
                // between types.
                var vSourceProperty = vSourceType.GetProperty(vProperty.Name);
                if (vSourceProperty != null && vProperty.CanWrite)
                {
                    vProperty.SetValue(vDestination, vSourceProperty.GetValue(pSource));
                }
            }
            return vDestination;
        }
    }
}
