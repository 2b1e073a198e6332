namespace IS.GTNExpert.Platform.BLL.Security
{
}
