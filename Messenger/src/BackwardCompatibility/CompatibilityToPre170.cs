using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace Messenger.BackwardCompatibility
{
    /// <summary>
    /// Converts the lists that versions before 1.7.0 stored with the BinaryFormatter (ArrayLists of
    /// InboundArray and of ExternalUsers) to and from the current item types.
    /// </summary>
    public static class CompatibilityToPre170
    {
        public static IEnumerable<BaseInOutboundItem> FromInboundArrayList(ArrayList list)
        {
            return list.Cast<InboundArray>().Select(old => CopyProperties(old, new BaseInOutboundItem())).ToList();
        }

        public static ArrayList ToInboundArrayList(IEnumerable<BaseInOutboundItem> items)
        {
            return new ArrayList(items.Select(item => CopyProperties(item, new InboundArray())).ToList());
        }

        /// <summary>
        /// The binder already maps the old ExternalUsers type to the current one, so only the list
        /// type changes.
        /// </summary>
        public static IEnumerable<ExternalUsers> FromExternalUsersArrayList(ArrayList list)
        {
            return list.Cast<ExternalUsers>().ToList();
        }

        public static ArrayList ToExternalUsersArrayList(IEnumerable<ExternalUsers> items)
        {
            return new ArrayList(items.ToList());
        }

        /// <summary>
        /// Both types carry the same stored properties (Name, Id, Way, KeyRing, Path, ...); each
        /// settable property of the target gets the value of the source property of that name.
        /// </summary>
        private static TTarget CopyProperties<TSource, TTarget>(TSource source, TTarget target)
        {
            foreach (var targetProperty in typeof(TTarget).GetProperties().Where(p => p.CanWrite))
            {
                var sourceProperty = typeof(TSource).GetProperty(targetProperty.Name);
                if (sourceProperty != null && sourceProperty.CanRead && targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                {
                    targetProperty.SetValue(target, sourceProperty.GetValue(source));
                }
            }

            return target;
        }
    }
}
