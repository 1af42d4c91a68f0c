<%@ Application CodeBehind="Global.asax.cs" Inherits="FreezeHeaderGridview.Global" Language="C#" %>
