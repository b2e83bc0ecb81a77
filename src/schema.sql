-- Tables of the solrorel database that OnlineTV reads and writes.
CREATE TABLE solrorel.ScreenMessage (screenmessage nvarchar(500));
CREATE TABLE solrorel.tvcountries (NAME nvarchar(100), STREAMFILE nvarchar(max), country nvarchar(100), status nvarchar(10), tvtype nvarchar(50));
CREATE TABLE solrorel.TVS (NAME nvarchar(100), STREAMFILE nvarchar(max), NETONLY nvarchar(50), DESCRIPTION nvarchar(50), status nvarchar(10), tvtype nvarchar(50));
CREATE TABLE solrorel.STATIONS (NAME nvarchar(100), STREAMFILE nvarchar(max), country nvarchar(100), status nvarchar(10), Streamtype nvarchar(50));
CREATE TABLE solrorel.REPORTSTATION2 (NAME nvarchar(100), STATIONID nvarchar(max), DATETIME nvarchar(30), IPAddress nvarchar(50));
