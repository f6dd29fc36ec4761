<%@ WebService Language="C#" CodeBehind="Micro.servicios.asmx.cs" Class="Micro.servicios.Micro_servicios" %>
