// Stand-in for the stdole (OLE automation) namespace, which src only imports.
namespace stdole
{
    public interface IPictureDisp { }
}
