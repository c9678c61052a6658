<%@ WebService Language="C#" Class="WSSCService.SCTService" %>
