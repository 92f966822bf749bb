CREATE TABLE IF NOT EXISTS Theatres (
    TheatreId INTEGER PRIMARY KEY AUTOINCREMENT,
    Name nvarchar(200) NOT NULL,
    Address nvarchar(200),
    Phone nvarchar(15),
    Capacity int NOT NULL
);

CREATE TABLE IF NOT EXISTS Performances (
    PerformanceId INTEGER PRIMARY KEY AUTOINCREMENT,
    Name nvarchar(250) NOT NULL,
    Description nvarchar(500),
    Start datetime,
    Price decimal(18,2),
    TheatreId int NOT NULL REFERENCES Theatres (TheatreId)
);
