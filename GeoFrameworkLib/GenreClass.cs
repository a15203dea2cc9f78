/*
 * Binds a creatable COM coclass that implements IGenre and exposes one parameterless getter.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("C470EAA1-8CB0-4AE2-B4EE-E0468D736BFA"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GenreClass : IGenre, Genre
    {
        /// <summary>
        /// The result is an IDispatch object, reached through DispId 3.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetChildren();
    }
}
