<%@ WebService Language="C#" Class="Gateway.WebServiceToolkitVersion2.Example.WebService" %>
