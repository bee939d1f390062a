namespace Ixvoto.BusinessObjects
{
}
